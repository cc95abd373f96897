/*
 * Static helpers convert between inches and millimetres and between degrees and radians, next to
 * rounded constants for pi, 2pi and pi/2 and two small tolerances.
 */
namespace NorlaRia
{
    public class QMath
    {
        public const double MATH_ZERO = 1e-12;
        public const double MIN_AREA_ERR = 1e-12;
        public const double PAI = 3.14159265359;
        public const double PAI2 = 6.28318530718;
        public const double PAI1_2 = 1.5707963268;

        /**inch转换为mm
         * x: inch为单位的长度。
         * return: mm为单位的长度。
        */
        public static double INCH_TO_MM(double x)
        {
            // 25.4 mm per inch, so 2 inches gives 50.8.
            return x * 25.4;
        }

        /**将毫米转换为英寸
         * x: mm为单位的长度。
         * return: inch为单位的长度。
        */
        public static double MM_TO_INCH(double x)
        {
            return x / 25.4;
        }

        /**将角度转换为弧度。
         * x: 角度下的角度值
         * return: 弧度下的角度值
        */
        public static double ANG_TO_RAD(double x)
        {
            // The factor is pi/180, so 180 degrees gives about 3.14159.
            return x * 0.0174532925199433;
        }

        /**将弧度转换为角度。
         * x: 弧度下的角度值
         * return: 角度下的角度值
        */
        public static double RAD_TO_ANG(double x)
        {
            // The factor is 180/pi, so this undoes ANG_TO_RAD up to rounding.
            return x * 57.2957795130823;
        }
    }

}
