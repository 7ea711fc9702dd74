/*
 * Reads a car's saved body colour from PlayerPrefs, under the material's name plus _R, _G or _B,
 * and paints it at full alpha on that material and on the first material of Car's MeshRenderer.
 * Saved values of exactly 254, 255, 255 count as none, and the material's own colour is used.
 */
using UnityEngine;

public class materialColorMemory:MonoBehaviour {

    public Material material;
    public GameObject Car;

    Material material2;
    Color32 initColor;


	void Start () 
    {
        int Red = PlayerPrefs.GetInt(material.name + "_R", 254);
        int Green = PlayerPrefs.GetInt(material.name + "_G", 255);
        int Blue = PlayerPrefs.GetInt(material.name + "_B", 255);
        Debug.Log("colorRGB1(" + Red + "," + Green + "," + Blue + ")");

        //If nothing was saved yet, use the shader's default values
        if ((Red==254)&&(Green==255)&&(Blue==255))
        {
            initColor = material.color;
            // Color to Color32 scales each channel to 0–255, e.g. red (1, 0, 0) gives 255, 0, 0.
            Red = initColor.r;
            Green = initColor.g;
            Blue = initColor.b;
            Debug.Log("colorRGB2(" + Red + "," + Green + "," + Blue + ")");
        }

        material.SetColor("_Color", new Color32((byte)Red, (byte)Green, (byte)Blue, 255));


        //set the Car Body2 material form car body 1 material
       material2=Car.GetComponent<MeshRenderer>().materials[0];
       material2.SetColor("_Color", new Color32((byte)Red, (byte)Green, (byte)Blue, 255));

	}



	

}
