// 替身（stand-in）：DOTween。脚本没调用它的成员，只有命名空间。
namespace DG.Tweening
{
}
