/*
 * Swaps baked lighting between car setups at run time. Each SetCarNN writes stored tiling offsets
 * onto the listed renderers, points them at lightmap slot 0, and replaces that slot's far lightmap
 * with the setup's texture. SetCar01 and SetCar02 also switch which of car01_obj and car02_obj is
 * active. Start runs a fixed timeline: car 1 at once, car 2 at 5 seconds, car 1 at 10 and car 2 at
 * 15, after which car 2 stays.
 */
using UnityEngine;
using System.Collections.Generic;


public class sceneManager : MonoBehaviour {


    /// <summary>
    /// Renderer lists for each setup; each entry's tOfset becomes that renderer's lightmap scale
    /// and offset.
    /// </summary>
    public List<myLightMapData> car01;
    public List<myLightMapData> car02;
    public List<myLightMapData> car03;
    public List<myLightMapData> car04;
    public List<myLightMapData> car05;
    public List<myLightMapData> car06;


    /// <summary>
    /// Texture placed into lightmap slot 0 when the matching setup is applied.
    /// </summary>
    public Texture2D car01_lightmap;
    public Texture2D car02_lightmap;
    public Texture2D car03_lightmap;
    public Texture2D car04_lightmap;
    public Texture2D car05_lightmap;
    public Texture2D car06_lightmap;


    public GameObject car01_obj;
    public GameObject car02_obj;
    public GameObject car03_obj;
    public GameObject car04_obj;
    public GameObject car05_obj;
    public GameObject car06_obj;




    

    void SetCar01()
    {
        // Each listed prob needs a MeshRenderer; otherwise GetComponent returns null and the
        // assignment throws.
        for (int i = 0; i != car01.Count; ++i)
        {
             car01[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car01[i].tOfset;
             car01[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }

        //car01_lightmap main
        LightmapData[] newData = LightmapSettings.lightmaps;
        // The scene needs at least one lightmap here, because an empty array puts index 0 out of
        // range.
        newData[0].lightmapFar = car01_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;

        car01_obj.SetActive(true);
        car02_obj.SetActive(false);
    }


    void SetCar02()
    {
        for (int i = 0; i != car02.Count; ++i)
        {
            car02[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car02[i].tOfset;
            car02[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }

        //car02_lightmap main
        LightmapData[] newData = LightmapSettings.lightmaps;
        newData[0].lightmapFar = car02_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;


        car01_obj.SetActive(false);
        car02_obj.SetActive(true);

    }



    void SetCar03()
    {
        // Unlike SetCar01 and SetCar02, this and the following setups swap the texture before
        // updating renderers and leave object activation unchanged.
        LightmapData[] newData = LightmapSettings.lightmaps;
        newData[0].lightmapFar = car03_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;


        for (int i = 0; i != car03.Count; ++i)
        {
            car03[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car03[i].tOfset;
            car03[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }
    }

    void SetCar04()
    {
        LightmapData[] newData = LightmapSettings.lightmaps;
        newData[0].lightmapFar = car04_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;


        for (int i = 0; i != car04.Count; ++i)
        {
            car04[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car04[i].tOfset;
            car04[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }
    }


    void SetCar05()
    {
        LightmapData[] newData = LightmapSettings.lightmaps;
        newData[0].lightmapFar = car05_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;


        for (int i = 0; i != car05.Count; ++i)
        {
            car05[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car05[i].tOfset;
            car05[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }
    }



    void SetCar06()
    {
        LightmapData[] newData = LightmapSettings.lightmaps;
        newData[0].lightmapFar = car06_lightmap;

        // Apply changes.
        LightmapSettings.lightmaps = newData;


        for (int i = 0; i != car06.Count; ++i)
        {
            car06[i].prob.GetComponent<MeshRenderer>().lightmapTilingOffset = car06[i].tOfset;
            car06[i].prob.GetComponent<MeshRenderer>().lightmapIndex = 0;
        }
    }





    void Start()
    {
        SetCar01();
        // All three invokes are queued in Start and timed from that point, so the switches happen
        // at 5, 10 and 15 seconds rather than one after another.
        Invoke("SetCar02", 5);
        Invoke("SetCar01", 10);
        Invoke("SetCar02", 15);

    }

    void Update()
    {
    }



}
