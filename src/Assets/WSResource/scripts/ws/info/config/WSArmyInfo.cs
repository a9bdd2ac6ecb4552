/*
 * Describes the per-type unit data for armies and loads it from an XML list. LoadData fills name,
 * icon, description, model and bullet paths, normal and advanced speeds, attack and search radii
 * and team size. It also turns the attack and move offset pairs into ground-plane Vector3 lists.
 * The path fields, _teamHNum and _teamVNum keep their defaults because LoadData never reads them.
 * GetPrototype matches an ArmyType's integer value against _id and logs a warning when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/*  ================================================
 *  @date               2013-04-29
 *  @des                部队的属性信息
 *  ================================================
 */

public class WSArmyInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public string _DES = string.Empty;
    public int _type;
    /// <summary>
    /// These defaults last only for objects built outside LoadData, which overwrites radius and
    /// both attack radii with whatever XmlGetFloat returns.
    /// </summary>
    public float _radius = 1.0f;
    public float _speedNormal;
    public float _speedAdvance;
    public float _attackRadiusNormal = 1.0f;
    public float _attackRadiusAdvance = 1.0f;
    public float _searchRadiusNormal;
    public float _searchRadiusAdvance;
    public int _teamHNum;
    public int _teamVNum;
    public int _teamNum;
    /// <summary>
    /// Offsets lie on the ground plane: x and z come from the XML pair and y is 0.
    /// </summary>
    public List<Vector3> _moveOffset = new List<Vector3>();
    public List<Vector3> _attackOffset = new List<Vector3>();
    /* path */
    public int _pathNormalLength = 20;
    public int _pathForwardLength = 35;
    public int _pathLengthBeforeTurn = 35;
    public int _pathTurnAngle = 40;
    public int _pathTurnLength = 20;

    /* bullet */
    public int _bulletType;
    public string _bulletModel;

    /* model path */
    public string _armyModel;
    public string _armyModleEnemy;
    
    /// <summary>
    /// 获取模型路径
    /// </summary>
    /// <param name="originalPath">原模型路径</param>
    /// <param name="lv">部队等级</param>
    /// <returns>模型路径</returns>
    public string GetModelPath(string originalPath, int lv)
    {
        // Appends the level as text, so "Army" with lv 3 gives "Army3".
        return originalPath + lv;
   }
}

public class WSArmyInfoContainer
{
    public List<WSArmyInfo> _prototypeList = new List<WSArmyInfo>();
	
	public WSArmyInfo GetPrototype(ArmyType armyType)
	{
		foreach(WSArmyInfo info in _prototypeList)
		{
			// The enum is compared by its integer value, so ArmyType values must equal the XML
			// ids.
			if ((int)armyType == info._id)
			{
				return info;
			}
		}
		
		
		// String concatenation prints the enum member's name, or its number when it has no name.
		Debug.LogWarning("cannot find prototype : id = " + armyType);
		return null;
	}
	
	public static WSArmyInfoContainer LoadData(TextAsset textAsset)
	{
		
        WSArmyInfoContainer container = new WSArmyInfoContainer();
        XmlDocument xmlFile = new XmlDocument();
        xmlFile.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlFile.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        
		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSArmyInfo info = new WSArmyInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._type = WSXmlTools.XmlGetInt(xmlElement, "type");
            // The intro attribute fills _DES, replacing its string.Empty default.
            info._DES = WSXmlTools.XmlGetStr(xmlElement, "intro");

            info._armyModel = WSXmlTools.XmlGetStr(xmlElement, "army_model");
            info._armyModleEnemy = WSXmlTools.XmlGetStr(xmlElement, "army_model_enemy");
            info._bulletModel = WSXmlTools.XmlGetStr(xmlElement, "bullet_model");
            info._bulletType = WSXmlTools.XmlGetInt(xmlElement, "bullet_type");
            info._speedNormal = WSXmlTools.XmlGetFloat(xmlElement, "move_speed");
            info._speedAdvance = WSXmlTools.XmlGetFloat(xmlElement, "move_speed_p");
            info._radius = WSXmlTools.XmlGetFloat(xmlElement, "radius");
            info._attackRadiusNormal = WSXmlTools.XmlGetFloat(xmlElement, "attack_radius");
            info._attackRadiusAdvance = WSXmlTools.XmlGetFloat(xmlElement, "attack_radius_p");
            // The navMesh_radius attributes fill the search radius fields.
            info._searchRadiusNormal = WSXmlTools.XmlGetFloat(xmlElement, "navMesh_radius");
            info._searchRadiusAdvance = WSXmlTools.XmlGetFloat(xmlElement, "navMesh_radius_p");
            info._teamNum = WSXmlTools.XmlGetInt(xmlElement, "team_num");

            // attack offset
            Vector2[] tempVec;
            // The attributes are attack_offect and move_offect; each Vector2 (x, y) becomes (x, 0,
            // y), so (1.5, 2) gives (1.5, 0, 2).
            tempVec = WSXmlTools.XmlGetPosArray(xmlElement, "attack_offect");
            foreach (Vector2 pos in tempVec)
            {
                info._attackOffset.Add(new Vector3(pos.x, 0.0f, pos.y));
            }

            // move offset
            tempVec = WSXmlTools.XmlGetPosArray(xmlElement, "move_offect");
            foreach (Vector2 pos in tempVec)
            {
                info._moveOffset.Add(new Vector3(pos.x, 0.0f, pos.y));
            }

			container._prototypeList.Add(info);
		}
		return container;
	}
}
