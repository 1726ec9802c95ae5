/*
 * Finds a descendant by name, and gets a component or adds it when missing.
 */
using UnityEngine;

public static class SFun
{
    //Ищем потомка по имени
    public static GameObject getChildGameObject(GameObject parent, string name)
    {
        foreach (Transform child in parent.transform)
        {
            // Each child's whole subtree is searched before its next sibling, so a deep match
            // under an earlier child wins over a later direct child. A result of null means no
            // match.
            GameObject found = child.name == name ? child.gameObject : getChildGameObject(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        T result = component.GetComponent<T>();
        if (result == null)
        {
            result = component.gameObject.AddComponent<T>();
        }
        return result;
    }
}
