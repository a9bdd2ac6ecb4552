/*
 * Empty component; a mine cell shows or hides its object to mark collecting.
 */
using ixteTro;
using UnityEngine;

public class MapSociatyMineCollectEffect : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{

	}
}
