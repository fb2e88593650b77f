using System.Reflection;

namespace NorreTro.Tests
{
    /// <summary>
    /// Reaches a window's private controls and handlers, as the tests drive them like a user.
    /// </summary>
    internal static class PrivateMembers
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        internal static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Private).GetValue(target);

        internal static object Call(object target, string method, params object[] args) => target.GetType().GetMethod(method, Private).Invoke(target, args);
    }
}
