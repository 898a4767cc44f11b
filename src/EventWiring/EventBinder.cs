/*
 * Builds delegates from metadata tokens and stores them in static fields. The static constructor
 * caches the manifest module of this assembly. WireEvents uses that module to resolve a type from
 * a token. For each public field of that type, it resolves a method from the field's own token and
 * assigns a delegate of that type bound to that method. The remaining members are thin wrappers
 * around reflection calls that feed this loop.
 */
namespace EventWiring
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal partial class EventBinder
    {
        /// <summary>
        /// Manifest module of the assembly defining EventBinder, set once by the static
        /// constructor; WireEvents resolves every type and method token against it.
        /// </summary>
        internal static object ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WireEvents(int typeToken)
        {
            // Adding 33554432 (0x02000000) turns a row number into a TypeDef token, so a typeToken
            // of 5 resolves token 0x02000005. The resolved type is also the delegate type given to
            // CreateDelegate, so it must be a delegate type.
            Type targetType = ResolveType(ModuleHandle, 33554432 + typeToken);
            FieldInfo[] fields = targetType.GetFields();
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo field = fields[index];
                // The method token is the field's own metadata token plus 100663296, so each field
                // is paired with the method found at that derived token.
                MethodInfo method = (MethodInfo)ResolveMethod(ModuleHandle, GetMetadataToken(field) + 100663296);
                // SetValue with a null target only works when the field is static.
                SetFieldValue(field, null, (MulticastDelegate)CreateDelegate(targetType, method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventBinder()
        {
            InitializeRuntime();
            UrjbxvSzX70sST65wSB(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static EventBinder()
        {
            InitializeRuntime();
            // Runs before any use of WireEvents, so ModuleHandle is set by the time tokens are
            // resolved.
            ModuleHandle = GetManifestModule(GetTypeFromHandle(typeof(EventBinder).TypeHandle).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(object module, int token)
        {
            return ((Module)module).ResolveType(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object member)
        {
            return ((MemberInfo)member).MetadataToken;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveMethod(object module, int token)
        {
            return ((Module)module).ResolveMethod(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type delegateType, object method)
        {
            return Delegate.CreateDelegate(delegateType, (MethodInfo)method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object field, object target, object value)
        {
            ((FieldInfo)field).SetValue(target, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            G2bRU2upYTuk98ceXj.awedV707Tig6aMTe6C.FHKSujOzXPgHo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object assembly)
        {
            return ((Assembly)assembly).ManifestModule;
        }

        internal delegate void ValueHandler(object o);
    }
}
