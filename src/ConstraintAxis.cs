/*
 * Enumerates the three axes X, Y and Z as values zero to two.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2,
}
