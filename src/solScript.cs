/*
 * Holds only the public flag solAnimBitti, initially true, for other scripts to use.
 */
using UnityEngine;

public class solScript : MonoBehaviour {

	public bool solAnimBitti = true;
}
