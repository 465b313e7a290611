/*
 * Static geometry and number helpers for 2D and 3D work: distances, circle and line intersections,
 * angle wrapping and turning, rectangle, ellipse and triangle containment, lines in A·x + B·y + C
 * = 0 form, and bit tricks on ints. The methods keep no state and share only the constants.
 * Several build on each other: distance on distance2, the line helpers on the [A, B, C] vectors
 * from getLineEquation, and the rotation helpers on getModFromDouble. Angles in the rotation
 * helpers are in degrees.
 */
using System;
using com.quarevex.geom;
using com.galmetia.geometry;
using UnityEngine;
using com.quarevex;


namespace com.galmetia.utils.math
{
    public class MathUtils : VGObject
    {
        /// <summary>
        /// isRectIntersection needs the overlap on each axis to exceed this, so rectangles that
        /// only touch, or overlap by rounding noise, count as apart.
        /// </summary>
        public const double EPSILON = 0.00000001;
        public const double PI_DIV_180 = Math.PI / 180.0;
        public const double ONE_HUNDRED_EIGHTY_DIV_PI = 180.0 / Math.PI;

        public MathUtils()
        {
        }

        /// <summary>
        /// Squared Euclidean distance, for comparing without a square root. The y difference is
        /// taken the other way round, which the squaring cancels. Example: (0,0) to (3,4) gives 25.
        /// </summary>
        public static double distance2(double objectX, double objectY, double targetX, double targetY)
        {
            double x = targetX - objectX;
            double y = objectY - targetY;

            return x * x + y * y;
        }

        public static double distance(double objectX, double objectY, double targetX, double targetY)
        {
            return VGMath.sqrt(distance2(objectX, objectY, targetX, targetY));
        }

        public static double distance3D(double objectX, double objectY, double objectZ, double targetX,
            double targetY, double targetZ)
        {
            double dz = objectZ - targetZ;

            return VGMath.sqrt(distance2(objectX, objectY, targetX, targetY) + dz * dz);
        }

        /// <summary>
        /// Gap between the edges of two circles: the center distance minus both radii, negative
        /// when they overlap. Example: centers 10 apart with radii 3 and 4 give 3.
        /// </summary>
        public static double distanceWR(double objectX, double objectY, double objectR, double targetX, double targetY, double targetR)
        {
            return distance(objectX, objectY, targetX, targetY) - objectR - targetR;
        }

        /// <summary>
        /// Not a distance, but for non-negative radii it has the same sign as distanceWR without a
        /// square root. For the case above it gives 100 - (3 + 4)² = 51, and it is zero exactly
        /// when the circles touch.
        /// </summary>
        public static double distanceWR2(double objectX, double objectY, double objectR, double targetX, double targetY, double targetR)
        {
            return (distance2(objectX, objectY, targetX, targetY) - (sqr(objectR + targetR)));
        }

        public static double sqr(double a)
        {
            return a * a;
        }

        public static double dotProductXYZ(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return (x1 * x2 + y1 * y2 + z1 * z2);
        }

        public static double dotProduct(Point3d p1, Point3d p2)
        {
            return p1.x * p2.x + p1.y * p2.y + p1.z * p2.z;
        }


        /// <summary>
        /// Solves |start + t(end - start) - center|² = radius² as a quadratic in t and returns the
        /// first root on the segment (t from 0 to 1), so the crossing nearest start wins. Returns
        /// null when the line misses the circle or both roots fall outside the segment.
        /// </summary>
        public static Point3d getCircleIntersection(double startX, double startY, double startZ,
            double endX, double endY, double endZ,
            double circlePosX, double circlePosY, double circlePosZ, int radius)
        {
            double vx = endX - startX;
            double vy = endY - startY;
            double vz = endZ - startZ;
            double qx = circlePosX - startX;
            double qy = circlePosY - startY;
            double qz = circlePosZ - startZ;
            double a = dotProductXYZ(vx, vy, vz, vx, vy, vz);
            double b = -dotProductXYZ(qx, qy, qz, vx, vy, vz) * 2;
            double c = dotProductXYZ(qx, qy, qz, qx, qy, qz) - sqr(radius);
            // d is the discriminant. With start inside the circle t1 is negative, so the exit
            // point t2 is returned. Example: start (0,0,0), end (10,0,0), center (5,0,0), radius 2
            // give a = 100, b = -100, c = 21, d = 1600, so t1 = 0.3 and the result is (3, 0).
            double d = sqr(b) - 4 * a * c;

            if (d >= 0)
            {
                d = VGMath.sqrt(d);
                double t1 = (-b - d) / (a * 2);
                double t2 = (-b + d) / (a * 2);

                if (t1 >= 0.0 && t1 <= 1.0)
                {
                    return new Point3d(startX + t1 * vx, startY + t1 * vy);
                }
                if (t2 >= 0.0 && t2 <= 1.0)
                {
                    return new Point3d(startX + t2 * vx, startY + t2 * vy);
                }
            }
            return null;
        }


        // returns -1 for counter clockwise, 1 for clockwise, 0 for no rotation

        public static int getRotationDirection(double targetAngle, double currentAngle)
        {
            // this is a quick fix for angles that are near 0 and 360 (like 0.0000001)
            // it adds 360 to both angles so that our subtraction and comparison
            // don't mess up and break later				
            targetAngle += 360;
            currentAngle += 360;

            // Adding 360 and taking the truncating remainder puts any angle from -360 upward into
            // [0, 360). Example: target 10 and current 350 stay 10 and 350; the gap of 340 is over
            // 180, so the short way goes up past 360 and 1 is returned.
            targetAngle = getModFromDouble(targetAngle, 360);
            currentAngle = getModFromDouble(currentAngle, 360);

            double dif = 0;
            if (targetAngle > currentAngle)
            {
                dif = targetAngle - currentAngle;
                if (dif > 180)
                {
                    return -1;
                }
                else if (dif < 180)
                {
                    return 1;
                }
                else
                {
                    // if dif is exactly 180 it can go either way, return anything
                    return -1;
                }
            }
            else if (targetAngle < currentAngle)
            {
                dif = currentAngle - targetAngle;
                if (dif > 180)
                {
                    return 1;
                }
                else if (dif < 180)
                {
                    return -1;
                }
                else
                {
                    // if dif is exactly 180 it can go either way, return anything
                    return 1;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the unsigned size of one of totalSteps equal steps along the arc in the given
        /// direction (1 or -1, as getRotationDirection returns). Any other direction gives 0.
        /// </summary>
        public static double getRotationStep(double targetAngle, double currentAngle, double direction, double totalSteps)
        {
            // this is a quick fix for angles that are near 0 and 360 (like 0.0000001)
            // it adds 360 to both angles so that our subtraction and comparison
            // don't mess up and break later				
            targetAngle += 360;
            currentAngle += 360;

            targetAngle = getModFromDouble(targetAngle, 360);
            currentAngle = getModFromDouble(currentAngle, 360);

            if (direction == 1)
            {
                // The 360 term adds a full turn when the target lies past the wrap point, and the
                // mod takes it off again when it does not. Example: current 350, target 10, 4 steps
                // gives (360 - 350 + 10) / 4 = 5 per step; current 10, target 20 gives 10 / 4.
                return getModFromDouble(360 - currentAngle + targetAngle, 360) / totalSteps;
            }
            else if (direction == -1)
            {
                // Mirror of the case above: current 10, target 350 and 4 steps give (360 + 10 -
                // 350) / 4 = 5.
                return getModFromDouble(360 + currentAngle - targetAngle, 360) / totalSteps;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Both angles are normalized into [0, 360) as in getRotationDirection, and the result is
        /// the absolute difference of the normalized values. Examples: target 30 and current 10
        /// give 20; target 350 and current 10 give 340; equal angles give 0.
        /// </summary>
        public static double getAngleDifference(double targetAngle, double currentAngle)
        {
            targetAngle += 360;
            currentAngle += 360;

            targetAngle = getModFromDouble(targetAngle, 360);
            currentAngle = getModFromDouble(currentAngle, 360);

            double dif = 0;
            if (targetAngle > currentAngle)
            {
                dif = targetAngle - currentAngle;
                if (dif >= 180) { dif = currentAngle - targetAngle; }
            }
            else if (targetAngle < currentAngle)
            {
                dif = currentAngle - targetAngle;
                if (dif > 180) { dif = targetAngle - currentAngle; }
            }
            return VGMath.abs(dif);
        }

        /// <summary>
        /// Bounding rectangle of both: the smaller left and top, the larger right and bottom.
        /// Neither input is changed.
        /// </summary>
        public static VGRectangle unionRectangles(VGRectangle rect1, VGRectangle rect2)
        {
            return new VGRectangle()
            {
                left = VGMath.minAB(rect1.left, rect2.left),
                top = VGMath.minAB(rect1.top, rect2.top),
                right = VGMath.maxAB(rect1.right, rect2.right),
                bottom = VGMath.maxAB(rect1.bottom, rect2.bottom)
            };
        }

        /// <summary>
        /// Copies position and size into an existing instance, so the caller keeps its reference
        /// and nothing is allocated.
        /// </summary>
        public static void copyRectangle(VGRectangle destinationRect, VGRectangle sourceRect)
        {
            destinationRect.x = sourceRect.x;
            destinationRect.y = sourceRect.y;
            destinationRect.width = sourceRect.width;
            destinationRect.height = sourceRect.height;
        }

        /// <summary>
        /// True when sourceRect lies wholly inside destinationRect. Shared edges count as inside,
        /// so a rectangle contains itself.
        /// </summary>
        public static bool contains(VGRectangle destinationRect, VGRectangle sourceRect)
        {
            return sourceRect.x >= destinationRect.x && sourceRect.y >= destinationRect.y &&
                    sourceRect.x + sourceRect.width <= destinationRect.x + destinationRect.width && sourceRect.y + sourceRect.height <= destinationRect.y + destinationRect.height;
        }

        /// <summary>
        /// Rectangles that only share an edge do not intersect: x 0 width 10 against x 10 gives
        /// false.
        /// </summary>
        public static bool intersects(VGRectangle rect1, VGRectangle rect2)
        {
            return !(rect2.x + rect2.width <= rect1.x || rect2.y + rect2.height <= rect1.y
                      || rect2.x >= rect1.x + rect1.width || rect2.y >= rect1.y + rect1.height);
        }

        /// <summary>
        /// rectX and rectY are the center here, and edges count as inside. Example: center (0,0)
        /// and size 4 by 2 accept px from -2 to 2 and py from -1 to 1.
        /// </summary>
        public static bool isPointInCenteredRectangle(double px, double py,
            double rectX, double rectY,
            double rectW, double rectH)
        {

            return px >= (rectX - rectW / 2) && px <= (rectX + rectW / 2) && py >= (rectY - rectH / 2) && py <= (rectY + rectH / 2);
        }

        /// <summary>
        /// rectX and rectY are the corner with the smaller coordinates, and edges count as inside.
        /// </summary>
        public static bool isPointInSimpleRectangle(double px, double py,
            double rectX, double rectY,
            double rectW, double rectH)
        {

            return px >= rectX && px <= (rectX + rectW) && py >= rectY && py <= (rectY + rectH);
        }

        public static bool isPointInRectangle(VGPoint point, VGRectangle rectangle)
        {
            return point.x >= rectangle.x && point.x <= rectangle.x + rectangle.width &&
                    point.y >= rectangle.y && point.y <= rectangle.y + rectangle.height;
        }

        /// <summary>
        /// Tests obstacles in vector order and stops at the first hit; an empty vector gives false.
        /// Each check wraps the obstacle's bounds in a new VGRectangle.
        /// </summary>
        public static bool isPointInObstacle(VGPoint point, VGVector<Obstacle> obstacles)
        {
            int n = obstacles.Length;

            for (int i = 0; i < n; i++)
            {
                if (isPointInRectangle(point, new VGRectangle(obstacles.get(i).x, obstacles.get(i).y,
                    obstacles.get(i).width, obstacles.get(i).height)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as isPointInObstacle, but returns the first obstacle in vector order whose
        /// bounds hold the point, or null.
        /// </summary>
        public static Obstacle getObstacleAtPoint(VGPoint point, VGVector<Obstacle> obstacles)
        {
            int n = obstacles.Length;

            for (int i = 0; i < n; i++)
            {
                if (isPointInRectangle(point, new VGRectangle(obstacles.get(i).x, obstacles.get(i).y,
                    obstacles.get(i).width, obstacles.get(i).height)))
                {
                    return obstacles.get(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Length of the overlap of two intervals on one axis, negative when they are apart.
        /// Example: 0 + 10 against 4 + 2 gives min(6, 2) = 2, and 0 + 2 against a start of 5 gives
        /// -3. The min with the later-starting interval's size covers one interval lying inside the
        /// other.
        /// </summary>
        private static double intersection(double x1, double sizeX1, double x2, double sizeX2)
        {
            return x1 < x2 ? VGMath.minAB((x1 + sizeX1) - x2, sizeX2) : VGMath.minAB((x2 + sizeX2) - x1, sizeX1);
        }

        public static bool isRectIntersection(VGRectangle r1, VGRectangle r2)
        {
            return intersection(r1.x, r1.width, r2.x, r2.width) > EPSILON && intersection(r1.y, r1.height, r2.y, r2.height) > EPSILON;
        }

        /// <summary>
        /// Coefficients of A·x + B·y + C = 0 through both points, in the order [A, B, C], which the
        /// other line helpers index. Example: (0,0) and (1,0) give [0, -1, 0], the line y = 0.
        /// </summary>
        public static VGVector<double> getLineEquation(double x1, double y1, double x2, double y2)
        {
            var A = y2 - y1;
            var B = -(x2 - x1);
            var C = -(x1 * y2 - y1 * x2);
            var result = new VGVector<double>();
            result.push(A);
            result.push(B);
            result.push(C);
            return result;
        }

        /// <summary>
        /// Swapping A and B and negating one gives the normal direction, and C is chosen so that
        /// point satisfies the new equation. Example: [0, -1, 0] at (3, 0) gives [-1, 0, 3], the
        /// line x = 3.
        /// </summary>
        public static VGVector<double> getPerpendicularLineInPoint(VGVector<double> lineEq, VGPoint point)
        {
            var A = lineEq.get(1);
            var B = -lineEq.get(0);
            var C = -(A * point.x + B * point.y);
            var result = new VGVector<double>();
            result.push(A);
            result.push(B);
            result.push(C);
            return result;
        }

        public static VGPoint getPointOnLineInDistance(VGVector<double> lineEq, double x, double y, double distance, bool positiveShift)
        {
            return getPointOnLineInDistancePlaced(new VGPoint(), lineEq, x, y, distance, positiveShift);
        }

        /// <summary>
        /// positiveShift defaults to false here.
        /// </summary>
        public static VGPoint getPointOnLineInDistance(VGVector<double> lineEq, double x, double y, double distance)
        {
            return getPointOnLineInDistance(lineEq, x, y, distance, false);
        }

        /// <summary>
        /// Moves from (x, y) by distance along the line's direction (B, -A), scaled by the length
        /// of (A, B). The result is written into newPoint so callers can reuse one point. Example:
        /// line [0, -1, 0] from (0, 0) at distance 5 gives (-5, 0) with positiveShift true and (5,
        /// 0) with false.
        /// </summary>
        public static VGPoint getPointOnLineInDistancePlaced(VGPoint newPoint, VGVector<double> lineEq, double x, double y, double distance, bool positiveShift)
        {

            var absOfLineEq = getAbs(lineEq.get(0), lineEq.get(1));
            var dX = ((distance * lineEq.get(1)) / absOfLineEq);
            var dY = ((-distance * lineEq.get(0)) / absOfLineEq);
            var sign = positiveShift ? 1 : -1;

            newPoint.x = (x + sign * dX);
            newPoint.y = (y + sign * dY);

            return newPoint;
        }

        /// <summary>
        /// Truncating remainder: the result takes the sign of lvalue, as with %. Examples: 370
        /// gives 10 and -10 gives -10, which is why the rotation helpers add 360 first.
        /// </summary>
        public static double getModFromDouble(double lvalue, int rvalue)
        {
            return lvalue - (((int)(lvalue / rvalue)) * rvalue);
        }

        /// <summary>
        /// Reversed bounds are swapped first, so clamp(15, 10, 0) gives 10. Both bounds are
        /// inclusive.
        /// </summary>
        public static double clamp(double value, double minInclusive, double maxInclusive)
        {
            if (minInclusive > maxInclusive)
            {
                var tt = maxInclusive;
                maxInclusive = minInclusive;
                minInclusive = tt;
            }
            return value < minInclusive ? minInclusive : value < maxInclusive ? value : maxInclusive;
        }

        /// <summary>
        /// Rounds up to a power of two by copying the top set bit of v - 1 into all lower bits and
        /// adding one. Example: 5 becomes 4, then 7, then 8. A power of two returns itself (8, then
        /// 7, then 8), and 0 gives 0.
        /// </summary>
        public static int nextPowerOfTwo(int v)
        {
            v--;
            v |= v >> 1;
            v |= v >> 2;
            v |= v >> 4;
            v |= v >> 8;
            v |= v >> 16;
            v++;
            return v;
        }

        /// <summary>
        /// x &amp; (x - 1) clears the lowest set bit, which leaves zero only when at most one bit
        /// is set, so 0 also returns true.
        /// </summary>
        public static bool isPowerOfTwo(int x)
        {
            return ((x & (x - 1)) == 0);
        }

        /// <summary>
        /// Computes the barycentric weights lambda, u and v = 1 - lambda - u of the point. The
        /// point is inside when all three are in [0, 1], edges included. Example: triangle (0,0),
        /// (1,0), (0,1) and point (0.25, 0.25) give 0.5, 0.25 and 0.25.
        /// </summary>
        public static bool isPointInTriangle(double x1, double y1, double x2, double y2, double x3, double y3, double pointX, double pointY)
        {
            var invDet = (y2 - y3) * (x1 - x3) + (x3 - x2) * (y1 - y3);
            var lambda = ((y2 - y3) * (pointX - x3) + (x3 - x2) * (pointY - y3)) / invDet;
            var u = ((y3 - y1) * (pointX - x3) + (x1 - x3) * (pointY - y3)) / invDet;
            var v = 1 - lambda - u;
            return (0 <= lambda && lambda <= 1) && (0 <= u && u <= 1) && (0 <= v && v <= 1);
        }

        /// <summary>
        /// Offsets center by shiftX along the axis given by rotation and by shiftY along the axis
        /// at rotation - 90, so the shift turns with the rotation. At rotation 0 the shiftX part is
        /// (shiftX, 0).
        /// </summary>
        public static VGPoint getRadialShift(double rotation, double centerX, double centerY, double shiftX, double shiftY)
        {
            var result = new VGPoint();

            var firstXShiftKoef = VGMath.cos((rotation) * 3.1415927410125732 / 180);
            var firstYShiftKoef = VGMath.sin((rotation) * 3.1415927410125732 / 180);
            var firstXShift = firstXShiftKoef * shiftX;
            var firstYShift = firstYShiftKoef * shiftX;


            var secondXShiftKoef = VGMath.cos((rotation - 90) * 3.1415927410125732 / 180);
            var secondYShiftKoef = VGMath.sin((rotation - 90) * 3.1415927410125732 / 180);
            var secondXShift = secondXShiftKoef * shiftY;
            var secondYShift = secondYShiftKoef * shiftY;

            result.x = centerX + firstXShift + secondXShift;
            result.y = centerY + firstYShift + secondYShift;
            return result;
        }

        public static double degreeToRadian(double deg)
        {
            return deg * PI_DIV_180;
        }

        public static double radianToDegree(double rad)
        {
            return rad * ONE_HUNDRED_EIGHTY_DIV_PI;
        }

        /// <summary>
        /// Both ends are exclusive, unlike in the rectangle checks.
        /// </summary>
        public static bool between(double value, double min, double max)
        {
            return min < value && value < max;
        }

        public static double dotProduct2D(VGPoint a, VGPoint b)
        {
            return MathUtils.dotProductXY(a.x, a.y, b.x, b.y);
        }

        public static double dotProductXY(double ax, double ay, double bx, double by)
        {
            return ax * bx + ay * by;
        }

        /// <summary>
        /// Point-to-line distance |A·x + B·y + C| / sqrt(A² + B²). Example: line [0, -1, 0] and
        /// point (3, 4) give 4.
        /// </summary>
        public static double distanceToLine2D(VGVector<double> lineEq, double x, double y)
        {
            return VGMath.abs(lineEq.get(0) * x + lineEq.get(1) * y + lineEq.get(2)) / getAbs(lineEq.get(0), lineEq.get(1));
        }

        public static double getSqAbs(double x, double y)
        {
            return x * x + y * y;
        }
        public static double getAbs(double x, double y)
        {
            return VGMath.sqrt(getSqAbs(x, y));
        }

        /// <summary>
        /// Rotates p1 about center by angle, which is passed straight to VGMath.cos and sin. With
        /// createCopy false, p1 itself is changed and returned; both offsets are read before either
        /// coordinate is written.
        /// </summary>
        public static VGPoint rotatePoint(VGPoint p1, VGPoint center, double angle, bool createCopy)
        {
            var xValue = p1.x - center.x;
            var yValue = p1.y - center.y;

            var cos = VGMath.cos(angle);
            var sin = VGMath.sin(angle);

            var newPoint = createCopy ? new VGPoint() : p1;
            newPoint.x = xValue * cos - yValue * sin + center.x;
            newPoint.y = xValue * sin + yValue * cos + center.y;
            return newPoint;
        }

        /// <summary>
        /// A dx of zero is answered from the sign of dy before atan(dy / dx) divides by it, and a
        /// dy of zero then picks the second value. atan sees only the ratio, so dx &lt; 0 takes a
        /// separate adjustment, and a negative angle gets a further one.
        /// </summary>
        public static double getRadianAngleFromDirection(double dx, double dy)
        {
            if (dx == 0)
            {
                return dy > 0 ? 1.5707964f : 4.712389f;
            }
            double angle = VGMath.atan(dy / dx);
            if (dx < 0)
            {
                angle += 3.1415927410125732;
            }
            if (angle < 0)
            {
                angle += 6.2831854820251465;
            }
            return angle;
        }

        /// <summary>
        /// The z part of (p1 - p0) × (p2 - p0): positive when p2 lies counterclockwise of p0→p1
        /// with y up, and zero when the three points are collinear. Example: (0,0), (1,0), (0,1)
        /// give 1.
        /// </summary>
        public static double getCrossProduct(double x0, double y0, double x1, double y1, double x2, double y2)
        {
            var ax = x1 - x0;
            var ay = y1 - y0;
            var bx = x2 - x0;
            var by = y2 - y0;
            return ax * by - ay * bx;
        }

        /// <summary>
        /// Each segment's endpoints must lie on opposite sides of the other segment's line. The
        /// product of their two cross products is negative for opposite sides and zero when an
        /// endpoint lies on the line, so touching counts as crossing.
        /// </summary>
        public static bool areLineSegmentsCrossXY(double ax1, double ay1, double bx1, double by1, double ax2, double ay2, double bx2, double by2)
        {
            double v1 = getCrossProduct(ax1, ay1, bx1, by1, ax2, ay2) * getCrossProduct(ax1, ay1, bx1, by1, bx2, by2);
            double v2 = getCrossProduct(ax2, ay2, bx2, by2, ax1, ay1) * getCrossProduct(ax2, ay2, bx2, by2, bx1, by1);
            return v1 <= 0 && v2 <= 0;
        }

        public static int norm(int a)
        {
            return a > 0 ? 1 : a < 0 ? -1 : 0;
        }

        /// <summary>
        /// Axis-aligned ellipse with semi-axes a and b around (x0, y0); the boundary counts as
        /// inside. Example: a = 2 and b = 1 at the origin accept (2, 0), where v is exactly 1.
        /// </summary>
        public static bool isPointInEllipse(double x0, double y0, double a, double b, int pX, int pY)
        {
            double v = ((pX - x0) * (pX - x0)) / (a * a) + ((pY - y0) * (pY - y0)) / (b * b);
            return v <= 1;
        }

    }
}
