using UnityEngine;

namespace Quarito.Internal
{
    /// <summary>
    /// An asset of which the game uses one instance, loaded from Resources by its type name.
    /// </summary>
    public abstract class SingletonSO<T> : ScriptableObject where T : SingletonSO<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(typeof(T).Name);
                }
                if (instance == null)
                {
                    instance = CreateInstance<T>();
                }
                return instance;
            }
        }
    }
}
