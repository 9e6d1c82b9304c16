/*
 * On scene start, hides every flavors entry and shows only the one at AppController.flavorNumber,
 * the index that FlavorPicker stored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class FlavorDisplay : MonoBehaviour
{
	public GameObject[] flavors;

	public virtual void Start()
	{
		for (int i = 0; i < flavors.Length; i++)
		{
			flavors[i].SetActive(false);
		}
		flavors[AppController.flavorNumber].SetActive(true);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
