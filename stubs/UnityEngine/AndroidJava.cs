// Stand-in for Unity's bridge to the device's Java side, which is not here: each call is logged
// with its class, method and arguments, and a runnable handed over is run.
namespace UnityEngine {

    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject {

        private readonly string mClassName;

        public AndroidJavaObject(string className) {
            mClassName = className;
        }

        public void Call(string methodName, params object[] args) {
            Log(methodName, args);
            foreach (object arg in args) {
                if (arg is AndroidJavaRunnable) {
                    ((AndroidJavaRunnable)arg)();
                }
            }
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
            Log(methodName, args);
            return Result<ReturnType>(methodName);
        }

        public FieldType GetStatic<FieldType>(string fieldName) {
            Log(fieldName, null);
            return Result<FieldType>(fieldName);
        }

        public override string ToString() {
            return mClassName;
        }

        private void Log(string member, object[] args) {
            Debug.Log("Java: " + mClassName + "." + member + (args == null ? string.Empty : "(" + string.Join(", ", args) + ")"));
        }

        // A Java object stands for what the member returns; other values are their default.
        private T Result<T>(string member) {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(mClassName + "." + member) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {

        public AndroidJavaClass(string className) : base(className) {
        }
    }
}
