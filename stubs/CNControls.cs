// Stand-in for CN Controls, the outside on-screen joystick (a device's touches): the abstract
// controller that the scripts read, and one joystick whose axes the host sets, as a touch would.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	public abstract float GetAxis (string axisName);
}

public class CNJoystick : CNAbstractController
{
	public float horizontal, vertical;

	public override float GetAxis (string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
}
