// Stand-in for the car controller asset's settings: the two steering flags that PlayUI sets.
public class RCC_Settings
{
    public static RCC_Settings Instance { get; } = new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}
