// Stand-in for the engine's Java bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass). There is
// no Java here: the one class the game opens, com.unity3d.player.UnityPlayer, gives as its static
// "currentActivity" the stand-in for the Java side of the game's Android SDK (AndroidSdkActivity.cs).
// Anything else is logged and answers default. The host-side statics (StorePays, PermissionsNum,
// Reset) set how that stand-in answers; only tests set them.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Host side, for tests only: while true, the store takes payment for a product it listed in a
        /// GetProductInfo answer (PurchaseProduct answers PurchaseSuccess). False by default: every
        /// purchase answers PurchaseFail (unpaid).
        /// </summary>
        public static bool StorePays;

        /// <summary>Host side: how many permissions the device still has to grant (Java PermissionsNum). 0 unless set.</summary>
        public static int PermissionsNum;

        /// <summary>Host side, with Engine.Reset: store unpaid, no permissions missing, ads and products forgotten.</summary>
        public static void Reset()
        {
            StorePays = false;
            PermissionsNum = 0;
            AndroidSdkActivity.Current.Clear();
        }

        internal AndroidJavaObject()
        {
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args ?? new object[0]);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return As<ReturnType>(Invoke(methodName, args ?? new object[0]));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return As<FieldType>(ReadStatic(fieldName));
        }

        internal virtual object Invoke(string methodName, object[] args)
        {
            Debug.LogWarning("AndroidJavaObject: no Java method " + methodName);
            return null;
        }

        internal virtual object ReadStatic(string fieldName)
        {
            Debug.LogWarning("AndroidJavaObject: no static field " + fieldName);
            return null;
        }

        private static T As<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (value == null)
            {
                return default(T);
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        internal override object ReadStatic(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return AndroidSdkActivity.Current;
            }
            Debug.LogWarning("AndroidJavaClass: no static field " + fieldName + " on " + className);
            return null;
        }

        internal override object Invoke(string methodName, object[] args)
        {
            Debug.LogWarning("AndroidJavaClass: no Java method " + methodName + " on " + className);
            return null;
        }
    }
}
