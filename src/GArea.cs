//几何区域基类
public class GArea
{
    /// <summary>
    /// Base shape contains no point.
    /// </summary>
    public virtual bool Include(float X, float Y)
    {
        return false;
    }
    public virtual bool Include(GVector P)
    {
        return false;
    }
}

//矩形
public class GRect : GArea
{
    public GVector P0;
    public GVector P1;
    public GVector P2;
    public GVector P3;

    public GRect()
    {
        P0 = new GVector();
        P1 = new GVector();
        P2 = new GVector();
        P3 = new GVector();
    }

    /// <summary>
    /// P3 completes the parallelogram opposite P1: P0 (0,0), P1 (1,0), P2 (1,1) gives P3 (0,1).
    /// </summary>
    public GRect(ref GVector InP0, ref GVector InP1, ref GVector InP2)
    {
        P0 = InP0;
        P1 = InP1;
        P2 = InP2;
        P3 = P0 + P2 - P1;
    }

    /// <summary>
    /// P0 and P1 sit W/2 either side of Center, and P2 and P3 lie R further along Angle; ARtoXY
    /// truncates Angle, R and W and caps R and W at GFunc.MAX_RANGE.
    /// </summary>
    public GRect(ref GVector Center, float Angle, float R, float W)
    {
        GVector P = new GVector();
        GVector V = new GVector();
        GFunc.ARtoXY(Angle, R, ref P.X, ref P.Y);
        GFunc.ARtoXY(Angle + 90, W, ref V.X, ref V.Y);
        V.X = V.X / 2;
        V.Y = V.Y / 2;

        P0 = Center - V;
        P1 = Center + V;
        P2 = P1 + P;
        P3 = P0 + P2 - P1;
    }

    public override bool Include(GVector P)
    {
        // Every edge test, taken in corner order, needs a strictly negative Cross, so a zero
        // result, as for a point on an edge, counts as outside.
        return P0.Cross(P1, P) < 0 && P1.Cross(P2, P) < 0 && P2.Cross(P3, P) < 0 && P3.Cross(P0, P) < 0;
    }

    public override bool Include(float X, float Y)
    {
        return Include(new GVector(X, Y));
    }
}

//圆
public class GCircle : GArea
{
    public GVector Center;
    public float R;
    public GCircle()
    {
        Center = new GVector();
    }
    public GCircle(ref GVector InCenter, float InR)
    {
        Center = InCenter;
        R = InR;
    }
    public override bool Include(GVector P)
    {
        GVector P1 = new GVector(Center.X - R, Center.Y);
        GVector P2 = new GVector(Center.X + R, Center.Y);
        // Uses the two ends of the horizontal diameter and accepts a zero or negative Dot, so this
        // test includes the boundary.
        return P.Dot(P1, P2) <= 0;
    }
    public override bool Include(float X, float Y)
    {
        return Include(new GVector(X, Y));
    }
}
//扇形
public class GFan : GArea
{
    public GVector P0;
    public GVector P1;
    public GVector P2;

    public GFan(ref GVector InP0, ref GVector InP1, ref GVector InP2)
    {
        P0 = InP0;
        P1 = InP1;
        P2 = InP2;
    }

    public GFan()
    {
        P0 = new GVector();
        P1 = new GVector();
        P2 = new GVector();
    }

    /// <summary>
    /// W is half the opening: DirAngle 90 and W 30 put P1 at 120 degrees and P2 at 60 degrees, both
    /// R from Center.
    /// </summary>
    public GFan(ref GVector Center, float R, float DirAngle, float W)
    {
        P0 = Center;
        P1 = new GVector();
        P2 = new GVector();

        GFunc.ARtoXY(DirAngle + W, R, ref P1.X, ref P1.Y);
        GFunc.ARtoXY(DirAngle - W, R, ref P2.X, ref P2.Y);

        P1 += P0;
        P2 += P0;
    }
    //判断一个向量V是否在向量P1和P2形成的锐角内。
    public bool InAcute(ref GVector P)
    {
        GVector V1 = P1 - P0;
        GVector V2 = P2 - P0;
        GVector V = P - P0;

        if (P.Dot(P1, P0 * 2 - P1) > 0 ||	//扇形:(方向向量特殊解决)
			(V ^ V1) * (V ^ V2) > 0 ||	//矩形:
			(V | V1.FixVertical(V2)) < 0 ||	//矩形:
            (V | V2.FixVertical(V1)) < 0)	//矩形:
        {
            return false;
        }
        return true;
    }

	public override bool Include(GVector P)
    {
        // P0 * 2 - P1 is P1 reflected through P0, e.g. P0 (1,1) and P1 (3,1) give (-1,1); the two
        // Cross tests need opposite signs against edges P0P1 and P0P2.
        return 
			P.Dot(P1, P0 * 2 - P1) < 0 &&	//扇形:(方向向量特殊解决)
			P0.Cross(P1, P) < 0 &&			//扇形:(方向向量特殊解决)	
			P0.Cross(P2, P) > 0;			//扇形
    }
	
    public override bool Include(float X, float Y)
    {
        return Include(new GVector(X, Y));
    }
}
