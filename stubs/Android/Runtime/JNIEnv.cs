// Stand-in for Android.Runtime.JNIEnv: no Java VM runs here, so references come from a counter and calls return defaults.
namespace Android.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// The JNI calls of the bindings. References are handed out from a counter; a reference made from a managed
    /// value (a string, an array, a list, a stream) or bound to a managed peer reads back that value. Calls into
    /// Java find no Java code to run and return the default value of their result.
    /// </summary>
    public static class JNIEnv
    {
        private static readonly Dictionary<IntPtr, object> References = new Dictionary<IntPtr, object>();

        private static long lastHandle;

        /// <summary>
        /// Android's FindClass looks the class name up and fails for an unknown class. This stub
        /// accepts any name and gives back a fresh counter handle, kept in the cache argument so
        /// later calls with the same cache return it.
        /// </summary>
        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
            {
                cachedJniClassHandle = NewHandle();
            }

            return cachedJniClassHandle;
        }

        /// <summary>
        /// Any name and signature succeed here, unlike JNI, which fails for a missing method. Each
        /// call yields a new handle, even for the same name twice.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return NewHandle();
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            return NewHandle();
        }

        public static IntPtr GetFieldID(IntPtr kls, string name, string signature)
        {
            return NewHandle();
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            return NewHandle();
        }

        /// <summary>
        /// Returns the JNI name of a bound type: the name in its <see cref="RegisterAttribute"/>.
        /// </summary>
        public static string GetJniName(Type type)
        {
            RegisterAttribute register = type.GetCustomAttributes<RegisterAttribute>(false).FirstOrDefault();
            return register != null ? register.Name : type.FullName.Replace('.', '/');
        }

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            return NewHandle();
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
        {
            return NewHandle();
        }

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            return NewHandle();
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            return NewHandle();
        }

        /// <summary>
        /// No Java constructor runs here. The instance handle stays a bare counter value, with no
        /// state behind it.
        /// </summary>
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
        {
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
        }

        /// <summary>
        /// The bindings' void calls do nothing in this stub, so a Java method that would change
        /// state leaves nothing for later calls to read.
        /// </summary>
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
        {
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod)
        {
            return false;
        }

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return false;
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod)
        {
            return 0;
        }

        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod)
        {
            return 0;
        }

        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
        }

        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return false;
        }

        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
            return 0;
        }

        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod)
        {
            return 0;
        }

        public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static unsafe sbyte CallStaticByteMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID)
        {
            return IntPtr.Zero;
        }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static long GetLongField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static short GetShortField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static sbyte GetByteField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        public static float GetFloatField(IntPtr jobject, IntPtr jfieldID)
        {
            return 0;
        }

        /// <summary>
        /// Unlike JNI, the value is dropped. A later GetIntField, GetObjectField or similar read of
        /// the same field still gives 0 or IntPtr.Zero.
        /// </summary>
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, short val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, sbyte val)
        {
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, float val)
        {
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            return IntPtr.Zero;
        }

        public static sbyte GetStaticByteField(IntPtr jclass, IntPtr jfieldID)
        {
            return 0;
        }

        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, sbyte val)
        {
        }

        public static IntPtr NewString(string text)
        {
            return text == null ? IntPtr.Zero : NewLocalRef(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            return GetValue(value, transfer) as string;
        }

        /// <summary>
        /// Makes a Java array holding a copy of the items.
        /// </summary>
        public static IntPtr NewArray<T>(T[] array)
        {
            return array == null ? IntPtr.Zero : NewLocalRef(array.Clone());
        }

        /// <summary>
        /// Copies a Java array into a managed array.
        /// </summary>
        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (GetValue(src, JniHandleOwnership.DoNotTransfer) is T[] items && dest != null)
            {
                Array.Copy(items, dest, Math.Min(items.Length, dest.Length));
            }
        }

        /// <summary>
        /// Copies a managed array into a Java array.
        /// </summary>
        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (GetValue(dest, JniHandleOwnership.DoNotTransfer) is T[] items && src != null)
            {
                Array.Copy(src, items, Math.Min(items.Length, src.Length));
            }
        }

        /// <summary>
        /// Returns a copy of a Java array whose items are of the given type.
        /// </summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            Array items = GetValue(array_ptr, transfer) as Array;
            if (items == null)
            {
                return null;
            }

            Array copy = Array.CreateInstance(element_type, items.Length);
            Array.Copy(items, copy, items.Length);
            return copy;
        }

        /// <summary>
        /// Releases a reference made from a managed value. References bound to peers stay until the peer is disposed.
        /// </summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
            lock (References)
            {
                if (References.TryGetValue(jobject, out object value) && !(value is IJavaObject))
                {
                    References.Remove(jobject);
                }
            }
        }

        /// <summary>
        /// Xamarin.Android hands back a new local reference here, which the caller then deletes.
        /// This stub returns the object's own Handle, and DeleteLocalRef leaves a handle bound to a
        /// peer in place.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        /// <summary>
        /// Hands out a new reference.
        /// </summary>
        internal static IntPtr NewHandle()
        {
            return new IntPtr(Interlocked.Increment(ref lastHandle));
        }

        /// <summary>
        /// Hands out a new reference that reads back the given managed value.
        /// </summary>
        internal static IntPtr NewLocalRef(object value)
        {
            IntPtr handle = NewHandle();
            lock (References)
            {
                References[handle] = value;
            }

            return handle;
        }

        /// <summary>
        /// Reads back the managed value of a reference; a transferred reference made from a value is released.
        /// </summary>
        internal static object GetValue(IntPtr handle, JniHandleOwnership transfer)
        {
            lock (References)
            {
                if (handle == IntPtr.Zero || !References.TryGetValue(handle, out object value))
                {
                    return null;
                }

                if (transfer != JniHandleOwnership.DoNotTransfer && !(value is IJavaObject))
                {
                    References.Remove(handle);
                }

                return value;
            }
        }

        internal static void AddPeer(IntPtr handle, IJavaObject peer)
        {
            if (handle != IntPtr.Zero)
            {
                lock (References)
                {
                    References[handle] = peer;
                }
            }
        }

        internal static void RemovePeer(IntPtr handle)
        {
            lock (References)
            {
                References.Remove(handle);
            }
        }

        /// <summary>
        /// Returns the managed peer of a reference, creating one of the given type through its
        /// (IntPtr, JniHandleOwnership) constructor when the reference has none yet.
        /// </summary>
        internal static object GetPeer(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            object value = GetValue(handle, JniHandleOwnership.DoNotTransfer);
            if (handle == IntPtr.Zero || type.IsInstanceOfType(value))
            {
                return value;
            }

            if (type.IsInterface || type.IsAbstract)
            {
                throw new InvalidCastException("No managed type can wrap reference 0x" + handle.ToString("x") + " as " + type.FullName + ".");
            }

            // Xamarin.Android picks the wrapper type from the Java object's class. This stub
            // always builds the requested type, whatever the reference is, so a counter handle
            // with nothing behind it still gets a peer.
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }
    }
}
