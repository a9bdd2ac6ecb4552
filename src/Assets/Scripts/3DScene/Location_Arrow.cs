/*
 * On Start, picks one of five marker objects at random, activates it and deactivates the other
 * four, so one arrow position shows per spawn.
 */
using System;
using UnityEngine;

public class Location_Arrow : MonoBehaviour
{
	public GameObject Positon1;

	public GameObject Positon2;

	public GameObject Positon3;

	public GameObject Positon4;

	public GameObject Positon5;

	/// <summary>
	/// Holds the roll made in Start and is read only there.
	/// </summary>
	private float myRandom;

	private void Start()
	{
		// Random.value is split into five bands of width 0.2; for example, 0.47 falls in the 0.4
		// to 0.6 band and shows Positon3.
		myRandom = UnityEngine.Random.value;
		// Each band sets all five objects explicitly, so the matching band alone decides which one
		// is visible.
		if (myRandom >= 0f && (double)myRandom < 0.2)
		{
			Positon1.gameObject.SetActive(true);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if ((double)myRandom >= 0.2 && (double)myRandom < 0.4)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(true);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if ((double)myRandom >= 0.4 && (double)myRandom < 0.6)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(true);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(false);
		}
		if ((double)myRandom >= 0.6 && (double)myRandom < 0.8)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(true);
			Positon5.gameObject.SetActive(false);
		}
		if ((double)myRandom >= 0.8 && myRandom < 1f)
		{
			Positon1.gameObject.SetActive(false);
			Positon2.gameObject.SetActive(false);
			Positon3.gameObject.SetActive(false);
			Positon4.gameObject.SetActive(false);
			Positon5.gameObject.SetActive(true);
		}
	}

	private void Update()
	{
	}
}
