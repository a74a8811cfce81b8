using System;
using System.IO;
using System.Reflection;

namespace PrisaLin.Tests
{
    // Reads, sets and calls the private members of the program and of the engine stand-in, and
    // catches standard error.
    internal static class Reach
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static readonly Type Program = typeof(Settings).Assembly.GetType("PrisaLin.Program");

        // owner is an object, or a Type for a static field.
        public static T Get<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            return (T)type.GetField(name, Any).GetValue(owner is Type ? null : owner);
        }

        public static void Set(object owner, string name, object value)
        {
            Type type = owner as Type ?? owner.GetType();
            type.GetField(name, Any).SetValue(owner is Type ? null : owner, value);
        }

        public static void Call(string programMethod)
        {
            Program.GetMethod(programMethod, Any).Invoke(null, null);
        }

        // What the action writes to standard error.
        public static string ErrorsOf(Action action)
        {
            TextWriter error = Console.Error;
            StringWriter errors = new StringWriter();
            Console.SetError(errors);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }
            return errors.ToString();
        }
    }
}
