/*
 * Returns one shared plugin: the cached one, else one found in the scene, else one built on a new
 * GameObject with both components.
 */
using UnityEngine;

namespace Dordevel {
    public class DordevelLocator {
        static DordevelPlugin _instance = null;

        public static IDordevel getPlugin() {

            // Unity's null check also treats a destroyed instance as null here.
            if (_instance == null) {
                _instance = Object.FindObjectOfType<DordevelPlugin>();
            }

            if (_instance == null) {
                GameObject go = new GameObject("DordevelPlugin");

                go.AddComponent<DordevelAds>();

                _instance = go.AddComponent<DordevelPlugin>();
            }

            return _instance;
        }
    }
}
