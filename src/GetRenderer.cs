/*
 * Holds a list of Renderer references assigned in the inspector; it has no behaviour of its own.
 */
using UnityEngine;

public class GetRenderer : MonoBehaviour
{
	public Renderer[] renderer;
}
