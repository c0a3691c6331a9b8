/*
 * Unity component with empty virtual Start, Update, open and close hooks for subclasses to
 * override.
 */
using UnityEngine;

public class UIState : MonoBehaviour {
    public virtual void Start() {

    }

    public virtual void Update() {

    }

    public virtual void DoOpen() {

    }

    public virtual void DoClose() {

    }

}
