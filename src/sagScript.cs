/*
 * Holds only the public flag sagAnimBitti, initially true, for other scripts to use.
 */
using UnityEngine;

public class sagScript : MonoBehaviour {

	public bool sagAnimBitti = true;
}
