/*
 * Shows a number as a bucket index by the size of its magnitude, using ascending thresholds held
 * in ResidueLimits. FormatResNorm is passed as the provider to string formatting, and its Format
 * call sorts each float through those limits: below the first limit it gives an empty string,
 * middle buckets give their index, and the top bucket gives "*".
 */
using System;

namespace EditorD
{
    public struct ResidueLimits
    {
        public float[] limits;

        static readonly float[] default_limits = new float[11] { 
            2.8f, 3.0f, 3.2f, 3.4f, 3.6f, 3.8f, 4.0f, 4.2f, 4.4f, 4.6f, float.PositiveInfinity };

        public int BucketCount { get { return limits.Length - 1; } }

        public void set_default()
        {
            limits = default_limits;
        }

        /// <summary>
        /// Copies the given limits, dropping any trailing infinity and then appending one, so
        /// number's loop always stops; returns false without changing anything when the finite
        /// values match the current ones.
        /// </summary>
        public bool set_limits(float[] _limites)
        {
            int i;
            int n = _limites.Length;
            if (_limites[n - 1] == float.PositiveInfinity)
                n--;
            if (n + 1 == limits.Length)
            {
                for (i = 0; i < n; i++)
                    if (_limites[i] != limits[i])
                        break;
                if (i == n)
                    return false;
            }
            limits = new float[n + 1];
            for (i = 0; i < n; i++)
                limits[i] = _limites[i];
            limits[n] = float.PositiveInfinity;
            return true;
        }

        /// <summary>
        /// Returns the index of the first limit at or above |f|; with the defaults, 3.1 passes 2.8
        /// and 3.0 and stops at 3.2, giving 2.
        /// </summary>
        public int number(float f)
        {
            int i = 0;
            if (f < 0)
                f = -f;
            while (f > limits[i])
                i++;
            return i;
        }
    }

    public class FormatResNorm : IFormatProvider, ICustomFormatter
    {
        public ResidueLimits limits;

        public FormatResNorm()
        {
            limits.set_default();
        }

        public object GetFormat(Type service)
        {
            if (service == typeof(ICustomFormatter))
                return this;
            return null;
        }

        public string Format(string format, object arg, IFormatProvider provider)
        {
            if (arg == null)
                return "";
            float v;
            try
            {
                // Only a boxed float unboxes here; a boxed double or int throws and gets plain
                // formatting instead.
                v = (float)arg;
            }
            catch (Exception)
            {
                return string.Format("{0}", arg);
            }
            int i = limits.number(v);
            // With the defaults, 5.0 lands on the infinity at index 10, which equals BucketCount,
            // so it prints "*".
            if (i == 0)
                return "";
            if (i < limits.BucketCount)
                return i.ToString();
            return "*";
        }
    }
}
