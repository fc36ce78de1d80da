/*
 * Holds one set of motion parameters: a mode byte and three float values.
 */
namespace CutterData
{
    internal struct MotionSettings
    {
        public byte Mode;
        public float Velocity;
        public float Acceleration;
        public float Deceleration; 
    }
}
