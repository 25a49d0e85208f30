// Stand-in for Energy Bar Toolkit: the HUD only holds its bars; they draw nothing.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
}

namespace EnergyBarToolkit
{
	public class EnergyBarFollowObject : MonoBehaviour
	{
	}
}
