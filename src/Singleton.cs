/*
 * Gives one shared instance per type T, built on first access through T's non-public parameterless
 * constructor.
 */
using System;

namespace WebService
{
    public class Singleton<T> where T : class
    {
        protected Singleton() { }

        public static T Instance
        {
            get
            {
                return SingletonCreator<T>.CreatorInstance;
            }
        }

        private sealed class SingletonCreator<S> where S : class
        {
            /// <summary>
            /// A public constructor does not match these binding flags, so T needs a protected or
            /// private one.
            /// </summary>
            private static readonly S instance = (S)typeof(S).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[0], new System.Reflection.ParameterModifier[0]).Invoke(null);

            public static S CreatorInstance
            {
                get { return instance; }
            }
        }
    }
}
