/*
 * Integer 2D vector for the logic module, with whole-number length, rescaling and distance helpers
 * and value-type arithmetic operators.
 */
using System;

namespace LogicModule
{
	public struct b2Vec2
	{
        public const float b2_pi = 3.1415927f;
        
       
		public const float kEpsilon = 1e-5f;

		public int x;
		public int y;
		public b2Vec2(int x_, int y_) { x = x_; y = y_; }

		public static b2Vec2 zero = new b2Vec2(0, 0);

		public void SetZero() { x = 0; y = 0; }
		public void Set(int x_, int y_) { x = x_; y = y_; }

		public int Length()
		{
			// Square root rounded up: (3,4) gives 5 and (1,1) gives 2. The squares use int
			// arithmetic, so they hold only while the sum fits in an int.
			return (int)Math.Ceiling(Math.Sqrt(x * x + y * y));
		}
		public int LengthSquared()
		{
			return x * x + y * y;
		}
		/// <summary>
		/// Rescales in place so the length is about speed, truncating through integer division, and
		/// returns the old length. For example, (3,4) with speed 10 becomes (6,8) and returns 5. A
		/// zero vector is left unchanged and 0 is returned.
		/// </summary>
		public int Normalize(int speed)
		{
			int length = Length();
			if (length <= 0)
			{
				return 0;
			}
			x = x * speed / length;
			y = y * speed / length;
			return length;
		}
		public b2Vec2 Skew()
		{
			// Quarter turn counterclockwise: (1,0) becomes (0,1).
			return new b2Vec2(-y,x);
		}
        public int Dist(b2Vec2 a)
        {
            // Manhattan distance: from (0,0) to (3,-4) it is 7.
            return Math.Abs(a.x - x)+ Math.Abs(a.y - y);
        }
        public int XDist(b2Vec2 a)
        {
            return Math.Abs(a.x - x);
        }
        

        public override string ToString()
        {
            return "(" + x.ToString() + "," + y.ToString() + ")";
        }

		#region operator funcs.
		/// <summary>
		/// 一元运算负号重载
		/// </summary>
		/// <returns>返回值</returns>
		public static b2Vec2 operator -(b2Vec2 a)
		{
			// a is a copy of the caller's vector, so changing it leaves the original as it was.
			a.Set(-a.x, -a.y);
			return a;
		}
		/// <summary>
		/// 二元运算加符重载
		/// </summary>
		/// <returns>返回值</returns>
		public static b2Vec2 operator +(b2Vec2 a, b2Vec2 b)
		{
			return new b2Vec2(a.x + b.x, a.y + b.y);
		}

		/// <summary>
		/// 二元运算减符重载
		/// </summary>
		/// <returns>返回值</returns>
		public static b2Vec2 operator -(b2Vec2 a, b2Vec2 b)
		{
			return new b2Vec2(a.x - b.x, a.y - b.y);
		}

		/// <summary>
		/// 二元运算 * 符重载
		/// </summary>
		/// <returns>返回值</returns>
		public static b2Vec2 operator *(b2Vec2 a, int b)
		{
			return new b2Vec2(a.x * b, a.y * b);
		}

		/// <summary>
		/// 二元运算 * 符重载
		/// </summary>
		/// <returns>返回值</returns>
		public static b2Vec2 operator *(int b, b2Vec2 a)
		{
			return new b2Vec2(a.x * b, a.y * b);
		}
		#endregion
	}
}
