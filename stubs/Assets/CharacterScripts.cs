// Stand-ins for the character and camera scripts the scenes carry (outside code, not this project's): the first-person
// controller and motor, head bob, mouse look, the image effects and the outline kit's player controller. The game only
// switches them on and off or sets the members below, so they hold those members and nothing else.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}

public class CharacterMotor : MonoBehaviour
{
    public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
    public float maxForwardSpeed = 10;
    public float maxSidewaysSpeed = 10;
}

public class HeadBob : MonoBehaviour
{
    public float bobbingSpeed;
}

public class MouseLookX : MonoBehaviour
{
}

public class MouseLookY : MonoBehaviour
{
}

public class MotionBlur : MonoBehaviour
{
}

public class SunShafts : MonoBehaviour
{
}

namespace cakeslice
{
    public class FPPlayerController : MonoBehaviour
    {
    }
}
