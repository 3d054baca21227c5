/*
 * Forwards Unity's Awake, Start and Update to SceneTeachController, with App's InitIfNeeded called
 * in Awake before the controller's OnInit.
 */
using UnityEngine;

/// <summary>
/// 教学场景的启动脚本。
/// </summary>
public class SceneTeach : MonoBehaviour {

    void Awake() {
        App.Instance.InitIfNeeded();
        SceneTeachController.Instance.OnInit();
    }

    void Start() {
        SceneTeachController.Instance.OnStart();
    }

    void Update() {
        SceneTeachController.Instance.OnUpdate();
    }
}
