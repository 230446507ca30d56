/*
 * Serializable enumeration with two members, increment and decrease.
 */
using System;

[System.Serializable]
public enum Mode {
	increment,
	decrease
}
