// Stand-in for Unity's Android JNI bridge (AndroidJavaObject/Class/Proxy/Runnable, AndroidJNIHelper): Java calls go by name to small C# stand-ins of the Java classes.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using AndroidBridge;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public static class AndroidJNIHelper
    {
        public static bool debug { get; set; }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly Type javaType;
        internal readonly object instance;

        /// <summary>
        /// Only class names listed in JavaClasses.table can be built; any other name throws a plain
        /// Exception here, where Unity throws AndroidJavaException for a missing Java class.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            javaType = JavaClasses.Find(className);
            instance = JavaClasses.Construct(javaType, args ?? new object[0]);
        }

        internal AndroidJavaObject(string className, bool isClass)
        {
            this.className = className;
            javaType = JavaClasses.Find(className);
        }

        internal AndroidJavaObject(object instance)
        {
            this.instance = instance;
            javaType = instance.GetType();
            className = JavaClasses.NameOf(javaType);
        }

        public void Call(string methodName, params object[] args)
        {
            JavaClasses.Invoke(javaType, instance, methodName, args ?? new object[0]);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return JavaClasses.Convert<T>(JavaClasses.Invoke(javaType, instance, methodName, args ?? new object[0]));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            JavaClasses.Invoke(javaType, null, methodName, args ?? new object[0]);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return JavaClasses.Convert<T>(JavaClasses.Invoke(javaType, null, methodName, args ?? new object[0]));
        }

        public T GetStatic<T>(string fieldName)
        {
            return JavaClasses.Convert<T>(JavaClasses.GetStatic(javaType, fieldName));
        }

        /// <summary>
        /// Does nothing here; in Unity it releases the Java reference the object holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }
    }

    // A C# object standing for a Java interface; the Java side calls its methods by name.
    public class AndroidJavaProxy
    {
        internal readonly string javaInterfaceName;

        public AndroidJavaProxy(string javaInterface)
        {
            javaInterfaceName = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    object result = JavaClasses.Run(m, this, JavaClasses.Arguments(m.GetParameters(), args));
                    return result == null ? null : result as AndroidJavaObject ?? new AndroidJavaObject(result);
                }
            }
            throw new Exception("No such proxy method: " + javaInterfaceName + "." + methodName + " with " + args.Length + " arguments");
        }
    }
}

namespace AndroidBridge
{
    using UnityEngine;

    // Maps Java class names to their C# stand-ins and calls their members by name.
    internal static class JavaClasses
    {
        static readonly (string name, Type type)[] table =
        {
            ("com.unity3d.player.UnityPlayer", typeof(UnityPlayer)),
            ("android.app.Activity", typeof(Activity)),
            ("android.content.Context", typeof(Context)),
            ("android.telephony.TelephonyManager", typeof(TelephonyManager)),
            ("android.content.Intent", typeof(Intent)),
            ("android.os.Build", typeof(Build)),
            ("java.util.Locale", typeof(Locale)),
            ("java.util.UUID", typeof(UUID)),
            ("java.util.ArrayList", typeof(ArrayList)),
            ("com.renvivex.myfc.MainActivity", typeof(MainActivity)),
            ("com.utility.ConfigUtility", typeof(ConfigUtility)),
            ("com.utility.ad.google.GoogleAdAdParser", typeof(GoogleAdAdParser)),
            ("com.utility.ad.parser.PriorityAdParser", typeof(PriorityAdParser)),
            ("com.utility.ad.AdManager", typeof(AdManager)),
            ("com.utility.unity.plugin.AdViewClient", typeof(AdViewClient)),
        };

        internal static Type Find(string className)
        {
            foreach (var e in table)
            {
                if (e.name == className) return e.type;
            }
            throw new Exception("java.lang.ClassNotFoundException: " + className + " (no stand-in)");
        }

        internal static string NameOf(Type type)
        {
            foreach (var e in table)
            {
                if (e.type == type) return e.name;
            }
            return type.Name;
        }

        internal static object Construct(Type type, object[] args)
        {
            ConstructorInfo c = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.GetParameters().Length == args.Length);
            if (c == null) throw new Exception("java.lang.NoSuchMethodError: " + NameOf(type) + ".<init> with " + args.Length + " arguments");
            try
            {
                return c.Invoke(Arguments(c.GetParameters(), args));
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static object Invoke(Type type, object instance, string methodName, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + NameOf(type) + "." + methodName + " with " + args.Length + " arguments");
            return Run(m, instance, Arguments(m.GetParameters(), args));
        }

        internal static object GetStatic(Type type, string fieldName)
        {
            FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (f != null) return f.GetValue(null);
            PropertyInfo p = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (p != null) return p.GetValue(null);
            throw new Exception("java.lang.NoSuchFieldError: " + NameOf(type) + "." + fieldName);
        }

        internal static object Run(MethodInfo m, object instance, object[] args)
        {
            try
            {
                return m.Invoke(instance, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // Java objects travel as their stand-ins; numbers are widened as Java would.
        internal static object[] Arguments(ParameterInfo[] parameters, object[] args)
        {
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                object a = args[i];
                Type p = parameters[i].ParameterType;
                if (a == null || p.IsInstanceOfType(a)) result[i] = a;
                else if (a is AndroidJavaObject o && (o.instance == null || p.IsInstanceOfType(o.instance))) result[i] = o.instance;
                else result[i] = System.Convert.ChangeType(a, p);
            }
            return result;
        }

        internal static T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                if (value == null || value is AndroidJavaObject) return (T)value;
                return (T)(object)new AndroidJavaObject(value);
            }
            if (value == null || value is T) return (T)value;
            return (T)System.Convert.ChangeType(value, typeof(T));
        }
    }
}
