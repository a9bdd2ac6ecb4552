/*
 * Logs at start whether the graphics API reported by the device is Metal, then draws four
 * immediate-mode buttons on each GUI pass. Each button stores one ECVersionType value in
 * Global.E_VERSION_TYPE and loads the MainGame scene. The class also holds a routine that sets
 * Global file paths from Unity's persistent-data and data folders, and an event handler that logs
 * the real time since startup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TestLogin : MonoBehaviour
{
    void Start()
    {
        if (SystemInfo.graphicsDeviceVersion.StartsWith("Metal"))
        {
            Debug.Log("Metal Metal Metal");
        }
        else
        {
            Debug.Log("Not Metal");
        }

        Test();
    }

    void OnGUI()
    {
        // The screen is split into fifths: each button is one fifth wide and tall, placed at
        // column and row 1 or 3. On a 1000x500 screen the buttons are 200x100 at (200,100),
        // (600,100), (200,300) and (600,300).
        int iLenX=Screen.width/5;
        int iLenY=Screen.height/5;

        int iOffX=Screen.width/5;
        int iOffY=Screen.height/5;

        if (GUI.Button(new Rect(iOffX,iOffY,iLenX,iLenY), "内网测试"))
        {
            // Global is assigned before LoadLevel, so the static value is already set when
            // MainGame starts.
            Global.E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_IN_TEST;
            Application.LoadLevel("MainGame");
        }

        if (GUI.Button(new Rect(iOffX*3, iOffY, iLenX, iLenY), "内网正式"))
        {
            Global.E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_IN;
            Application.LoadLevel("MainGame");
        }

        if (GUI.Button(new Rect(iOffX, iOffY*3, iLenX, iLenY), "外网测试"))
        {
            Global.E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_OUT_TEST;
            Application.LoadLevel("MainGame");
        }

        if (GUI.Button(new Rect(iOffX*3, iOffY * 3, iLenX, iLenY), "外网正式"))
        {
            Global.E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_OUT;
            Application.LoadLevel("MainGame");
        }
    }

    void Crash()
    {
        GameObject obj = new GameObject();
        obj.name = "obj";

        Destroy(obj);

        StartCoroutine(DelayDestroy(obj));
    }

    IEnumerator DelayDestroy(GameObject obj)
    {
        yield return new WaitForSeconds(1);

        obj.name = "obj";
    }

    void InitGlobalPath()
    {
        Global.FILE_USER_LOGIN = Application.persistentDataPath + "/login.dat";
        Global.PATH_CONFIG = Application.persistentDataPath + "/config.xml";

        Global.PACKAGE_RESOURCE_SOURCE_PATH = Application.dataPath + "!/assets/PackageResource/";
        Global.PACKAGE_RESOURCE_TARGET_PATH = Application.persistentDataPath + "/PackageResource/";
    }

    void Test()
    {
    }    

    void HandleResReady(object sender, PackageLoader.InitPackageArgs args)
    {
        Debug.Log(Time.realtimeSinceStartup + "   end");
    }
}
