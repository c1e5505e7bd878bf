/*
 * Fills each public field of a type, found by its TypeDef row number, with a delegate of that type
 * built from a method resolved through this assembly's manifest module.
 */
using System;
using System.Reflection;

namespace DelegateResolution
{
  internal class DelegateResolver
  {
    internal delegate void ObjectCallback(Object o);
    internal static Module manifestModule;

    internal static void ResolveDelegates(int typemdt)
    {
      // Adding 0x02000000 turns the TypeDef row number into a TypeDef metadata token.
      Type t1 = manifestModule.ResolveType(0x02000000 + typemdt);
      MethodInfo method;
      foreach (FieldInfo field in t1.GetFields())
      {
        method = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 0x06000000);
        field.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(t1, method));
      }
    }
    static DelegateResolver()
    {
      manifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
    }
  }
}
