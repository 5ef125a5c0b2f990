// Stand-in for NGUI's UITexture (an asset-store package that no registry serves): it only holds the
// material that NGUI would draw with.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Material material;
}
