/*
 * Marks its object in Awake so it survives scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroyLoad : MonoBehaviour
{
	public new virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public new void Main()
	{
	}
}
