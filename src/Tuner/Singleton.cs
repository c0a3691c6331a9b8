/*
 * Exposes one static instance per T: new T() for reference types, default(T) for value types.
 */
namespace Tuner
{
    public class Singleton<T> where T : new()
    {
        protected static T instance = default(T) == null ? new T() : default(T);
        protected Singleton() { }
        public static T Instance
        {
            get { return instance; }
        }

    }
}
