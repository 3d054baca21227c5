// Stand-in for Unity's UI, events, pointer handlers, scene manager and splash screen: plain
// components that hold their values and call their listeners.
using UnityEngine.Events;

namespace UnityEngine.Events {

    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent {

        private UnityAction mListeners;

        public void AddListener(UnityAction call) {
            mListeners += call;
        }

        public void Invoke() {
            if (mListeners != null) {
                mListeners();
            }
        }
    }

    public class UnityEvent<T0> {

        private UnityAction<T0> mListeners;

        public void AddListener(UnityAction<T0> call) {
            mListeners += call;
        }

        public void Invoke(T0 arg0) {
            if (mListeners != null) {
                mListeners(arg0);
            }
        }
    }
}

namespace UnityEngine.UI {

    public class Text : MonoBehaviour {

        public string text;
    }

    public class Image : MonoBehaviour {

        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : MonoBehaviour {

        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : MonoBehaviour {

        public string text = string.Empty;
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }

    public class Slider : MonoBehaviour {

        private float mValue;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // A new value fires onValueChanged, as in Unity.
        public float value {
            get { return mValue; }
            set {
                if (value != mValue) {
                    mValue = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Toggle : MonoBehaviour {

        public bool isOn;
    }
}

namespace UnityEngine.EventSystems {

    public class PointerEventData {
    }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        // No scene files are here: the load is logged, and the objects of the scene that was
        // loaded before are unloaded, but for those kept by DontDestroyOnLoad.
        public static void LoadScene(string sceneName) {
            Debug.Log("SceneManager.LoadScene: " + sceneName);
            foreach (GameObject gameObject in GameObject.sAll.ToArray()) {
                Transform root = gameObject.transform;
                while (root.parent != null) {
                    root = root.parent;
                }
                if (!root.gameObject.mKeep) {
                    gameObject.mUnloaded = true;
                    GameObject.sAll.Remove(gameObject);
                }
            }
        }
    }
}

namespace UnityEngine.Rendering {

    // There is no splash screen here.
    public static class SplashScreen {

        public static bool isFinished {
            get { return true; }
        }
    }
}
