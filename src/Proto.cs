//协议命名空间，还没有内容
namespace Proto
{
}
