/*
 * Inspector-editable pair of an object and its lightmap tiling offset, used by sceneManager.
 */
using UnityEngine;


[System.Serializable]
public class myLightMapData
{
        public GameObject prob;
        public Vector4 tOfset;

}
