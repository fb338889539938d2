/*
 * Declares a delegate type that takes no arguments and returns void.
 */
using UnityEngine;

	public delegate void FacebookMyData();
