/*
 * Each closed generic type keeps its own instance, built by T's parameterless constructor on the
 * first Instance() call and then reused.
 */
namespace Core
{
    /// <summary>
    /// 单例，第一次取时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance()
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
