/*
 * Names the three coordinate axes as values zero to two.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2
}
