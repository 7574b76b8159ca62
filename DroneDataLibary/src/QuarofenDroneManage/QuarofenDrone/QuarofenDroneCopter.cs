/*
 * Extends QuarofenDrones with private state of its own: a short count, three float readings, and X
 * and Y offset and gain values.
 */
namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    internal class QuarofenDroneCopter : QuarofenDrones
    {
        private short myMagCount;

        private float myMagX;
        private float myMagY;
        private float myMagZ;

        private float myMagXoffset;
        private float myMagYoffset;

        private float myMagXgain;
        private float myMagYgain;
    }
}
