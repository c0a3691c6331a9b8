using UnityEngine;
using Tuner;

/// <summary>
/// Registers itself in Awake so NpcCtrl can find it as the default container.
/// </summary>
public class PlayerContainer : MonoBehaviour
{
    public PlayerContainer()
    {
    }

    // Use this for initialization
    public void Awake()
    {
        StartUp.Instance.playerContainer = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
