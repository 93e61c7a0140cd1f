/// <summary>
/// A 2D point or vector on the ground plane (the world's x and z), used by the hit areas in
/// GArea.cs. ^ is the cross product (a scalar), | the dot product.
/// </summary>
public class GVector
{
    public float X;
    public float Y;

    public GVector() { }

    public GVector(float x, float y)
    {
        X = x;
        Y = y;
    }

    public static GVector operator +(GVector a, GVector b) { return new GVector(a.X + b.X, a.Y + b.Y); }

    public static GVector operator -(GVector a, GVector b) { return new GVector(a.X - b.X, a.Y - b.Y); }

    public static GVector operator *(GVector a, float f) { return new GVector(a.X * f, a.Y * f); }

    public static float operator ^(GVector a, GVector b) { return a.X * b.Y - a.Y * b.X; }

    public static float operator |(GVector a, GVector b) { return a.X * b.X + a.Y * b.Y; }

    /// <summary>
    /// (B - this) ^ (P - this): below 0 when P lies to the right of the line from this to B,
    /// above 0 to its left, 0 on it.
    /// </summary>
    public float Cross(GVector B, GVector P)
    {
        return (B - this) ^ (P - this);
    }

    /// <summary>
    /// (A - this) | (B - this): not above 0 when this point sees A and B at a right angle or
    /// more, i.e. lies within the circle whose diameter is A-B.
    /// </summary>
    public float Dot(GVector A, GVector B)
    {
        return (A - this) | (B - this);
    }

    /// <summary>
    /// A vector perpendicular to this one, of the same length, on the side of V.
    /// </summary>
    public GVector FixVertical(GVector V)
    {
        GVector N = new GVector(-Y, X);
        if ((N | V) < 0)
            N = new GVector(Y, -X);
        return N;
    }
}
