using System.Reflection;

namespace Game.Tests
{
    /// <summary>Sets what a scene or prefab would have set on a component the test builds: an array or list field.</summary>
    static class Wire
    {
        public static T Set<T>(this T target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f == null) continue;
                f.SetValue(target, value);
                return target;
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }
    }
}
