using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Alritix.AOM;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from fresh static state and a newly started scene.</summary>
public abstract unsafe class SceneTest
{
    protected SceneTest()
    {
        Type[] types = typeof(GameManager).Assembly.GetTypes().Concat(typeof(UnityEngine.Object).Assembly.GetTypes())
            .Where(t => !t.ContainsGenericParameters).ToArray();
        foreach (Type t in types)
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        foreach (FieldInfo f in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly)
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        // The static initializers run again, called directly as reflection runs each only once;
        // twice, as one may read another type's statics.
        for (int pass = 0; pass < 2; pass++)
            foreach (Type t in types.Where(t => t.TypeInitializer != null))
                try { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); } catch (Exception) { }
        Scene.Build();
        Frame();
    }

    protected static void Frame(float seconds = 0.1f) => MonoBehaviour.RunFrame(seconds);

    protected static T Get<T>() where T : Component => Scene.Get<T>();

    protected static T Opened<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Single();
}
