using System;

namespace LYNX3
{
    /// <summary>
    /// The values of one axis preset: the slider values and the response mode. Two instances
    /// compare equal when all five values match; a value against null counts as changed.
    /// </summary>
    public class AxisValues
    {
        public enum Response {Normal, Precision, Twitch};

        public double Sensitivity1 { get; set; }
        public double Sensitivity2 { get; set; }
        public double Deadband1 { get; set; }
        public double Deadband2 { get; set; }
        public Response ResponseMode { get; set; }

        public AxisValues Clone()
        {
            return (AxisValues)MemberwiseClone();
        }

        public static bool operator ==(AxisValues a, AxisValues b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(AxisValues a, AxisValues b)
        {
            return !Equals(a, b);
        }

        public override bool Equals(object obj)
        {
            AxisValues other = obj as AxisValues;
            return !ReferenceEquals(other, null) && Sensitivity1 == other.Sensitivity1 && Sensitivity2 == other.Sensitivity2 &&
                Deadband1 == other.Deadband1 && Deadband2 == other.Deadband2 && ResponseMode == other.ResponseMode;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Sensitivity1, Sensitivity2, Deadband1, Deadband2, ResponseMode);
        }
    }
}
