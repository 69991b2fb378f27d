/*
 * Banks and yaws the ship toward a target rotation, using the input that the Device message
 * selects: accelerometer, horizontal axis or a touch direction. IsOn starts at 0, so input has no
 * effect until Active(1) arrives.
 */
using UnityEngine;

public class ShipRoll : MonoBehaviour
{
public int smooth = 5;
public float tiltAngle = 15;
public float Switch;

float ManualInput;
float IsOn=1;
string PlateformController;

void Start()
{
    IsOn=0;
}

void Update ()
{
   if(PlateformController=="Mobile")
   {
       // Example: an x of 0.2 with tiltAngle 15 targets a roll of -9° and a yaw of 3°.
       float accelerationX = Input.acceleration.x * IsOn;
       float tilt = -(accelerationX * tiltAngle * 3) ;
       float derap = accelerationX * tiltAngle;
       Quaternion target = Quaternion.Euler(0, derap, tilt) ;

       // Slerp by deltaTime times smooth eases toward the target instead of snapping.
       transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
   }

   if(PlateformController=="PC")
   {
       float VAxis = Input.GetAxis("Horizontal")* IsOn ;

       // Switch scales the PC roll; if it is left at 0, the ship yaws without rolling.
       float tilt = VAxis * tiltAngle *2 * Switch ;
       float derap = VAxis*tiltAngle/2 ;
       Quaternion target = Quaternion.Euler(0, derap, tilt);

       transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
   }

   if(PlateformController=="Touch")
   {
       float touchInput = ManualInput* IsOn;
       float tilt = - (touchInput * tiltAngle*2) ;
       float derap = touchInput*tiltAngle/2;
       Quaternion target = Quaternion.Euler(0, derap, tilt);

       transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
   }
}



/// <summary>
/// Any string other than Mobile, PC or Touch leaves the ship unrotated by Update.
/// </summary>
void Device(string Plateform)
{
    PlateformController= Plateform;
}

void Active(float On)
{
    IsOn = On ;
}

void GetInputDir(float InputDir)
{
    ManualInput = InputDir;
}
}
