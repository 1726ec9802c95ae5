/*
 * Base for windows whose Awake runs the subclass's Init; each subclass supplies Show, Hide and
 * OnClose.
 */
using UnityEngine;

public abstract class IWindow : MonoBehaviour
{
    void Awake()
    {
        Init();
    }

    public abstract void Init();

    public abstract void Show();

    public abstract void Hide();

    public abstract void OnClose();
}
