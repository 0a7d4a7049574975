/*
 * Static helpers for Unity vectors, geometry tests, float comparisons, arrays, random picks and
 * clock-style text. Many of them work on the ground plane. vector3To2 keeps x and z, and the XZ
 * distance, the right-of tests and isPosInRectangle build on that mapping. All four float and
 * vector equality checks use the same absolute tolerance, minFloat. The only shared mutable state
 * is the static StringBuilder str, which floatToClockFormat clears and refills on every call. Two
 * array helpers, getIndexInRankOrder and setArrayToRandomOrder, change the caller's array in place
 * instead of copying it.
 */
using UnityEngine;
using System.Text;
using System;

///<sumary>
///能够快速实现一些方法的类
///</sumary>
public static class MathHelper
{

	////////////////////////////////向量相关

	/// <summary>
	/// 几乎是一个很小的数
	/// </summary>
	public const float minFloat = 0.000001f;

    #region 向量相关
    /// <summary>
    /// 返回执行偏移之后的相关大小的向量v3,注意不改变原来的向量
    /// </summary>
    /// <param name="vec3"></param>
    /// <returns></returns>
    public static Vector3 setOffsetXYZ( Vector3 vec3, float x, float y, float z )
	{
		return new Vector3( vec3.x + x, vec3.y + y, vec3.z + z );
	}
	/// <summary>
	/// 只设定X向量的相关值
	/// </summary>
	/// <param name="vec3"></param>
	/// <param name="x"></param>
	/// <returns></returns>
	public static Vector3 setX( this Vector3 vec3, float x )
	{
		return new Vector3( x, vec3.y, vec3.z );
	}

	/// <summary>
	/// 只设定Y向量的相关值
	/// </summary>
	/// <param name="vec3"></param>
	/// <param name="x"></param>
	/// <returns></returns>
	public static Vector3 setY( this Vector3 vec3, float y )
	{
		return new Vector3( vec3.x, y, vec3.z );
	}

	/// <summary>
	/// 只设定Z向量的相关值
	/// </summary>
	/// <param name="vec3"></param>
	/// <param name="x"></param>
	/// <returns></returns>
	public static Vector3 setZ( this Vector3 vec3, float z )
	{
		return new Vector3( vec3.x, vec3.y, z );
	}

	/// <summary>
	/// Unlike setOffsetY and setOffsetZ, this has no this modifier, so it must be called as
	/// MathHelper.setOffsetX rather than as an extension.
	/// </summary>
	public static Vector3 setOffsetX( Vector3 vec3, float x )
	{
		return new Vector3( vec3.x + x, vec3.y, vec3.z );
	}


	public static Vector3 setOffsetY( this Vector3 vec3, float y )
	{
		return new Vector3( vec3.x, vec3.y + y, vec3.z );
	}


	public static Vector3 setOffsetZ( this Vector3 vec3, float z )
	{
		return new Vector3( vec3.x, vec3.y, vec3.z + z );
	}
	#endregion

	/// <summary>
	/// Scratch buffer shared by every floatToClockFormat call; each call empties it before writing,
	/// so only the returned string keeps the result.
	/// </summary>
	public static StringBuilder str = new StringBuilder("0:00");

	#region 设置transform的相关值
	/// <summary>
	/// Projects onto the ground plane by dropping y: (3,5,7) becomes (3,7).
	/// </summary>
	public static Vector2 vector3To2( Vector3 vec3 )
	{
		return new Vector2( vec3.x, vec3.z );
	}

	public static Vector3 vector2To3( Vector2 vec2 )
	{
		// Inverse of vector3To2 with y forced to 0, so (3,7) becomes (3,0,7).
		return new Vector3( vec2.x, 0, vec2.y );
	}

	public static Vector3[] vector2ArrayTo3( Vector2[] vec2s )
	{
		Vector3[] tmp = new Vector3[vec2s.Length];
		for( int i = 0; i < vec2s.Length; ++i )
		{
			tmp[i] = vector2To3( vec2s[i] );
		}

		return tmp;
	}
	#endregion



	/// <summary>
	/// 返回距离的平方
	/// </summary>
	/// <param name="p1"></param>
	/// <param name="p2"></param>
	/// <returns></returns>
	public static float getSqrDistance( Vector3 vec1, Vector3 vec2 )
	{
		// Squared distance avoids a square root; compare it against squared thresholds, as
		// isInCircle does.
		return (vec1 - vec2).sqrMagnitude;
	}

	public static float getSqrDistance_vec2( Vector3 vec1, Vector3 vec2 )
	{
		// Ignores height: (0,5,0) and (3,0,4) give 3²+4² = 25.
		return (new Vector2( vec1.x, vec1.z ) - new Vector2( vec2.x, vec2.z )).sqrMagnitude;
	}

	/// <summary>
	/// 返回方向的向量
	/// </summary>
	/// <param name="direction"></param>
	/// <returns></returns>
	public static Vector3 getDirectionRightNormal( Vector3 direction )
	{
		// Rotates the XZ part a quarter turn and drops y: forward (0,0,1) gives right (1,0,0).
		Vector3 right = new Vector3( direction.z, 0, -direction.x ).normalized;
		return right;
	}

	public static Vector2 getDirectionRightNormal( Vector2 direction )
	{
		Vector2 right = new Vector2( direction.y, -direction.x ).normalized;
		return right;
	}

	/// <summary>
	/// 判断一个方向是否在我的右边
	/// </summary>
	/// <param name="me"></param>
	/// <param name="other"></param>
	/// <returns></returns>
	public static bool isDirectionAtDirectionRight( Vector2 me, Vector2 other )
	{

		// v is me turned a quarter turn clockwise. A positive dot means other leans to that side,
		// and collinear or zero vectors give false. Example: me (0,1), other (1,0) gives v (1,0),
		// dot 1, true.
		Vector2 v = new Vector2( me.y, -me.x );
		return Vector2.Dot( v, other ) > 0;
	}

	/// <summary>
	/// 判断一个方向是否在右边
	/// </summary>
	/// <param name="me"></param>
	/// <param name="other"></param>
	/// <returns></returns>
	public static bool isDirectionAtDirectionRight( Vector3 me, Vector3 other )
	{
		// Same test on the XZ plane; y of both inputs is ignored.
		Vector2 v = new Vector2( me.z, -me.x );
		return Vector2.Dot( v, vector3To2( other ) ) > 0;
	}

	#region 相关的检测方法
	/// <summary>
	/// 设定一个矩形检测其中的点
	/// </summary>
	/// <param name="rect"></param>
	public static bool isInRect( Rect rect, Vector2 pos )
	{

		// Inclusive on all four edges, so a point exactly on the border counts as inside.
		if( pos.x >= rect.xMin && pos.x <= rect.xMax && pos.y >= rect.yMin && pos.y <= rect.yMax )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 检测点是否在一个圆中
	/// </summary>
	/// <param name="origin"></param>
	/// <param name="r"></param>
	/// <param name="pos"></param>
	/// <returns></returns>
	public static bool isInCircle( Vector3 origin, float r, Vector3 pos )
	{
		// Uses full 3D distance, so it is really a sphere test. It is strict, so a point exactly
		// at distance r is outside.
		if( getSqrDistance( pos, origin ) < (r * r) )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 判断点是否在屏幕内
	/// </summary>
	/// <param name="pos"></param>
	/// <returns></returns>
	public static bool isInScreen( Vector2 pos )
	{
		// Bounds are in pixels and inclusive, from 0 to Screen.width and 0 to Screen.height.
		if( pos.x > Screen.width || pos.y > Screen.height || pos.x < 0 || pos.y < 0 )
		{
			return false;
		}
		return true;
	}
	#endregion

	/// <summary>
	/// 返回a , b的最大值
	/// </summary>
	/// <param name="a"></param>
	/// <param name="b"></param>
	/// <returns></returns>
	public static float max( float a, float b )
	{
		// When a equals b, b is returned.
		return a > b ? a : b;
	}

	/// <summary>
	/// 判断另一个物体是否在我的前面
	/// </summary>
	/// <param name="me"></param>
	/// <param name="other"></param>
	/// <returns></returns>
	public static bool isTransformAtTransformFront( Transform me, Transform other )
	{
		Vector3 otherDir = other.position - me.position;
		// Positive dot with me.forward means ahead. Objects exactly beside me, or at the same
		// position, give false.
		return Vector3.Dot( otherDir, me.forward ) > 0;
	}

	public static Color setAlpha( Color color, float alpha )
	{
		return new Color( color.r, color.g, color.b, alpha );
	}

	public static bool isPosInRectangle( Vector3 pos, Vector3[] vecs )
	{
		// Walks each edge from vecs[i] to the next vertex, wrapping the last back to vecs[0], and
		// requires pos to lie strictly right of every edge on the XZ plane. This holds for any
		// convex polygon whose vertices run clockwise seen from above. Example: square
		// (0,0),(0,1),(1,1),(1,0) in x,z has (0.5,0.5) inside. Points on an edge fail, and an
		// empty array returns true.
		for( int i = 0; i < vecs.Length; ++i )
		{
			if( i == vecs.Length - 1 )
			{
				if( !isDirectionAtDirectionRight( vecs[0] - vecs[i], pos - vecs[i] ) )
				{
					return false;
				}
			}
			else
			{
				if( !isDirectionAtDirectionRight( vecs[i + 1] - vecs[i], pos - vecs[i] ) )
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// nothing layer mask
	/// </summary>
	public static LayerMask nothingLayer
	{
		get
		{
			// The int 0 converts implicitly to a mask with no layers.
			return 0;
		}
	}

	/// <summary>
	/// everything layer mask
	/// </summary>
	public static LayerMask everythingLayer
	{
		get
		{
			// ~0 sets all 32 bits, selecting every layer.
			return ~0;
		}
	}

	/// <summary>
	/// 获得根据层数，获得层掩码,从0层开始，最多31层
	/// </summary>
	/// <param name="layerCount"></param>
	/// <returns></returns>
	public static LayerMask getLayerMaskByLayerCount( int layerCount )
	{
		// Layer indices are clamped into 0..31, the range a 32-bit mask can hold.
		layerCount = Mathf.Clamp( layerCount, 0, 31 );
		// 2 to the power of the index gives the single-bit mask: layer 3 gives 8.
		return Mathf.RoundToInt( Mathf.Pow( 2f, layerCount ) );
	}

	public static Vector2 getRandomPosInRect(Rect rect)
	{
		float range = UnityEngine.Random.Range(0f, 1f);
		float rangeY = UnityEngine.Random.Range(0f, 1f);

		// Each axis mixes the min and max edges with a random weight. A weight of 1 gives xMin (or
		// yMin), and 0 gives xMax (or yMax).
		return new Vector2(rect.x * range + rect.xMax * (1 - range), rect.y * rangeY + rect.yMax * (1 - rangeY));
	}

    /// <summary>
    /// 根据相机和摄像机中对象z轴的距离求出视口视觉最小边和最大边的距离,width = height * aspect
    /// </summary>
    /// <param name="camera"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public static void calculateClipPlaneSize(Camera camera, float zPosInCameraSpace, out float clipPlaneHeight, out float clipPlaneWidth)
    {
        // Frustum height at depth z is 2·tan(fov/2)·z. With fov 60 and z 10 this is about 11.55,
        // and an aspect of 16/9 then gives a width of about 20.53.
        clipPlaneHeight = Mathf.Tan(camera.fov * Mathf.Deg2Rad / 2) * zPosInCameraSpace * 2;
        clipPlaneWidth = clipPlaneHeight * camera.aspect;
    }

    /// <summary>
    /// 获得一个二维数组的某一行
    /// </summary>
    /// <returns></returns>
    public static T[] get2DArrayLine<T>(T[,] twoDArray ,int lineNum)
    {
        // A null array or a row index outside the first dimension returns null instead of
        // throwing.
        if(twoDArray == null || lineNum < 0 || lineNum >= twoDArray.GetLength(0))
            return null;

        // The row length is the second dimension; values are copied, so the returned array is
        // independent of twoDArray.
        T[] line = new T[twoDArray.GetLength(1)];
        for(int i = 0; i < line.Length; ++i)
        {
            line[i] = twoDArray[lineNum, i];
        }
        return line;
    }

    /// <summary>
    /// 设置一个Vector2,默认前面的x小,后面的y大,根据scale的值缩放范围
    /// </summary>
    /// <param name="range"></param>
    public static Vector2 scaleRange(Vector2 range, float scale)
    {
        // Scales about the midpoint using the half-width. (2,6) with scale 0.5 gives centre 4,
        // half-width 2, result (3,5). Abs makes (6,2) give the same result, low value first.
        float centerNum = ( range.x + range.y )*0.5f;
        float openSideAway = Mathf.Abs(range.y - centerNum);
        return new Vector2(centerNum - scale*openSideAway,centerNum + scale * openSideAway);
    }

    /// <summary>
    /// 判断float是否为0
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    public static bool isFloatZero(float a)
    {
        // The tolerance is absolute, not relative, so for large magnitudes this is close to exact
        // equality.
        return Mathf.Abs(a) < MathHelper.minFloat;
    }

    /// <summary>
    /// 是否浮点数相等
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool isFloatEqual(float a, float b)
    {
        return Mathf.Abs(a - b) < MathHelper.minFloat;
    }

    /// <summary>
    /// 两个二维向量是否相等
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    public static bool isVector2Equal(Vector2 v1, Vector2 v2)
    {
        // Each component must fall within minFloat; there is no combined length check.
        return Mathf.Abs(v1.x - v2.x) < MathHelper.minFloat && Mathf.Abs(v1.y - v2.y) < MathHelper.minFloat;
    }

    /// <summary>
    /// 两个三维向量是否相等
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    public static bool isVector3Equal(Vector3 v1, Vector3 v2)
    {
        return Mathf.Abs(v1.x - v2.x) < MathHelper.minFloat && Mathf.Abs(v1.y - v2.y) < MathHelper.minFloat && Mathf.Abs(v1.z - v2.z) < MathHelper.minFloat;
    }

    /// <summary>
    /// 将相对坐标的rect转化为真实像素坐标 
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public static Rect rectRelative2Real(Rect r)
    {
        // Turns screen fractions into pixels. On an 800×480 screen, (0.5,0,0.25,1) becomes
        // (400,0,200,480).
        return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
    }
    //NGUI专用，这三个图片的的尺寸为800*480,所以相应的尺寸 800 和 480 来换算
    public static Vector3 convertPixelPosToTransformPos(Vector2 pos, float pos_Z)
    {
        // (400,240) becomes (0.5,0.5,pos_Z); convertTransformPosToPixelPos reverses it.
        return new Vector3(pos.x / 800f, pos.y / 480f, pos_Z);
    }

    //NGUI专用，这三个图片的的尺寸为800*480,所以相应的尺寸 800 和 480 来转换
    public static Vector2 convertTransformPosToPixelPos(Vector3 pos)
    {
        return new Vector2(pos.x * 800, pos.y * 480);
    }

    /// <summary>
    /// 找出数组中最大的数的下表
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    public static int getMaxValueIndexInArray(float[] array)
    {
        // An empty array logs an error and returns 0, the same value as a real answer at index 0.
        if (array.Length == 0)
        {
            Debug.LogError("array == null");
            return 0;
        }

        int finalMaxValueIndex = 0;
        float maxValue = array[0];
        for (int i = 1; i < array.Length; ++i)
        {
            // Strict comparison keeps the first index when the maximum appears more than once.
            if (maxValue < array[i])
            {
                maxValue = array[i];
                finalMaxValueIndex = i;
            }
        }
        return finalMaxValueIndex;
    }

    /// <summary>
    /// 找出数组中最小的数的下表
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    public static int getMinValueIndexInArray(float[] array)
    {
        if (array.Length == 0)
        {
            Debug.LogError("array == null");
            return 0;
        }

        int finalMinValueIndex = 0;
        float MinValue = array[0];
        for (int i = 1; i < array.Length; ++i)
        {
            // Strict comparison keeps the first index when the minimum appears more than once.
            if (MinValue > array[i])
            {
                MinValue = array[i];
                finalMinValueIndex = i;
            }
        }
        return finalMinValueIndex;
    }

	/// <summary>
	/// 将浮点数转换为锁时间显示
	/// </summary>
	/// <param name="time"></param>
	/// <returns></returns>
	public static string floatToClockFormat(float time)
	{
		// The cast applies to time before dividing, so minutes and seconds are whole numbers:
		// 130.7 gives m 2, s 10.
		int m = (int)time / 60;
		int s = (int)time % 60;

		// Zero or negative time always shows "0:00".
		if (time <= 0)
		{
			str.Remove(0, str.Length);
			str.Append("0:00");
			return str.ToString();
		}

		// The last 15 seconds show tenths instead of minutes: 12.34 becomes "12.3".
		if (time <= 15)
		{
			str.Remove(0, str.Length);
			str.Append(time.ToString("#0.0"));
		}
		else if (s < 10)
        {
			str.Remove(0, str.Length);
			str.Append(m);
			str.Append(":0");
			str.Append(s);
        }
        else
        {
			// Two-digit seconds need no padding: 130 gives "2:10".
			str.Remove(0, str.Length);
			str.Append(m);
			str.Append(":");
			str.Append(s);
        }
		return str.ToString();
	}

    /// <summary>
    /// 数组中是否拥有某数
    /// </summary>
    /// <param name="array"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool isArrayHaveNum(int[] array, int num)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            if (num == array[i])
                return true;
        }
        return false;
    }

    /// <summary>
    /// 获得数组的总和
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    public static int getArraySum(int[] array)
    {
        int sum = 0;
        for (int i = 0; i < array.Length; ++i)
        {
            sum += array[i];
        }
        return sum;
    }

    /// <summary>
    /// 获得某数在数组中的下表
    /// </summary>
    /// <param name="array"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static int getIndexInArray(int[] array, int num)
    {
        // Returns the first match.
        for (int i = 0; i < array.Length; ++i)
        {
            if (num == array[i])
            {
                return i;
            }
        }
        // When num is absent the result is 0, indistinguishable from a match at the first slot.
        return 0;
    }

	/// <summary>
	/// 冒泡排序，并返回排序后的数组每个数以前在数组中所在的下标
	/// </summary>
	/// <param name="array"></param>
	/// <returns></returns>
	public static int[] getIndexInRankOrder(int[] array)
	{
		// Array refers to the caller's array, so the input is left sorted in descending order.
		int[] Array = array;
		int[] intNum = new int[array.Length];
		for (int i = 0; i < array.Length; i++)
			intNum[i] = i;
		// Descending bubble sort. Every swap of values is mirrored in intNum, so intNum ends up
		// holding the original index of each ranked value. Equal values are never swapped, which
		// keeps their original order. Example: [3,9,5] becomes [9,5,3], and the result is [1,2,0].
		for (int i = 0; i < array.Length; i++)
			for (int j = 0; j < array.Length - i - 1; j++)
				if (Array[j] < Array[j + 1])
				{
					int temp;
					temp = Array[j];
					Array[j] = Array[j + 1];
					Array[j + 1] = temp;

					temp = intNum[j];
					intNum[j] = intNum[j + 1];
					intNum[j + 1] = temp;
				}
		return intNum;
	}

	/// <summary>
	/// 将数组变成下标随机的顺序
	/// </summary>
	/// <param name="array"></param>
	/// <returns></returns>
	public static int[] setArrayToRandomOrder(int[] a)
    {
		int p, t, i;
		int n = a.Length;
		// Each slot is swapped with a random slot anywhere in the array. The array is changed in
		// place, and the same reference is returned.
		for (i = 0; i < n; i++)
		{
			p = UnityEngine.Random.Range(0, n);
			if (p != i)
			{
				t = a[i];
				a[i] = a[p];
				a[p] = t;
			}
		}
		return a;
	}

	/// <summary>
	/// 随机有多大的概率，根据随机出的百分比，判断是否进入
	/// </summary>
	/// <param name="percent"></param>
	/// <returns></returns>
	public static bool isInPercent(float percent)
	{
		// percent is on a 0–100 scale, so 25 is true about one time in four.
		return (UnityEngine.Random.Range(0f, 100f) < percent);
	}

	public static void fitXPos(UITexture texture)
	{
		// Multiplies only the local x by MyScreen.factor. Calling it twice on the same texture
		// scales twice.
		texture.transform.localPosition = setX(texture.transform.localPosition, texture.transform.localPosition.x * MyScreen.factor);
	}
	
	public static void fitXPos(UISprite sprite)
	{
		// Same x scaling as the UITexture overload, applied to a sprite.
		sprite.transform.localPosition = setX(sprite.transform.localPosition, sprite.transform.localPosition.x * MyScreen.factor);
	}
}
