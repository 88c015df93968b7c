/*
 * Tracks the bounding box of a section's points and carries four calculated angles from one
 * section to the next. TendonData groups a tendon part with its forces and its stressing stage.
 */
using System;
using System.Collections.Generic;

public struct sectBounderyCSS
{
    private double position;
    private double minX;
    private double maxX;
    private double minY;
    private double maxY;
    private double calculatedAngle_left;
    private double calculatedAngle_right;
    private double calculatedAngle_bottom;
    private double calculatedAngle_top;

    /// <summary>
    /// Sets the bounds to zero, not to infinities, so the box always contains the origin. After
    /// Reset, points (2, 3) and (5, -1) give minX 0, maxX 5, minY -1 and maxY 3. Position and
    /// angles keep their values.
    /// </summary>
    public void Reset()
    {
        minX = 0;
        maxX = 0;
        minY = 0;
        maxY = 0;
    }
    public void SetPosition(double sectPos)
    {
        position = sectPos;
    }

    /// <summary>
    /// Each bound is compared on its own, so one point can move at most two of the four bounds.
    /// </summary>
    public void TakeIntoAccount(double x, double y, ulong partID)
    {
        if (x < minX) minX = x;
        if (x > maxX) maxX = x;
        if (y < minY) minY = y;
        if (y > maxY) maxY = y;
    }

    /// <summary>
    /// Passed by ref so the previous section is read in place. Only its four angles are copied, not
    /// its bounds or its position.
    /// </summary>
    public void GetCalcAnglesFromPrev(ref sectBounderyCSS prev)
    {
        calculatedAngle_left = prev.calculatedAngle_left;
        calculatedAngle_right = prev.calculatedAngle_right;
        calculatedAngle_bottom = prev.calculatedAngle_bottom;
        calculatedAngle_top = prev.calculatedAngle_top;
    }

    public double GetCalculatedLeft()
    {
        return calculatedAngle_left;
    }

    public double GetCalculatedRight()
    {
        return calculatedAngle_right;
    }

    public double GetCalculatedBottom()
    {
        return calculatedAngle_bottom;
    }

    public double GetCalculatedTop()
    {
        return calculatedAngle_top;
    }
    
} // end of sectBounderyCSS

public class TendonData
{
    public ulong partId;
    /// <summary>
    /// Holds the caller's dictionary itself, so later changes the caller makes to it show here.
    /// </summary>
    public Dictionary<int, double> forcesMap;
    public string atStressingStageId;

    public TendonData(ulong part, Dictionary<int, double> forces, string stage)
    {
        partId = part;
        forcesMap = forces;
        atStressingStageId = stage;
    }
}
