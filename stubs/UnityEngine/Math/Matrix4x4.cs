// Stand-in for Unity's Matrix4x4.
using System.Globalization;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;

        public float this[int row, int column]
        {
            get { return this[row + column * 4]; }
            set { this[row + column * 4] = value; }
        }

        // Column-major: index = row + column * 4.
        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return m00;
                    case 1: return m10;
                    case 2: return m20;
                    case 3: return m30;
                    case 4: return m01;
                    case 5: return m11;
                    case 6: return m21;
                    case 7: return m31;
                    case 8: return m02;
                    case 9: return m12;
                    case 10: return m22;
                    case 11: return m32;
                    case 12: return m03;
                    case 13: return m13;
                    case 14: return m23;
                    case 15: return m33;
                    default: throw new System.IndexOutOfRangeException("Invalid matrix index!");
                }
            }
            set
            {
                switch (index)
                {
                    case 0: m00 = value; break;
                    case 1: m10 = value; break;
                    case 2: m20 = value; break;
                    case 3: m30 = value; break;
                    case 4: m01 = value; break;
                    case 5: m11 = value; break;
                    case 6: m21 = value; break;
                    case 7: m31 = value; break;
                    case 8: m02 = value; break;
                    case 9: m12 = value; break;
                    case 10: m22 = value; break;
                    case 11: m32 = value; break;
                    case 12: m03 = value; break;
                    case 13: m13 = value; break;
                    case 14: m23 = value; break;
                    case 15: m33 = value; break;
                    default: throw new System.IndexOutOfRangeException("Invalid matrix index!");
                }
            }
        }

        public static Matrix4x4 zero { get { return new Matrix4x4(); } }

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = 1f;
                m.m11 = 1f;
                m.m22 = 1f;
                m.m33 = 1f;
                return m;
            }
        }

        public Matrix4x4 inverse
        {
            get
            {
                float a2323 = m22 * m33 - m23 * m32;
                float a1323 = m21 * m33 - m23 * m31;
                float a1223 = m21 * m32 - m22 * m31;
                float a0323 = m20 * m33 - m23 * m30;
                float a0223 = m20 * m32 - m22 * m30;
                float a0123 = m20 * m31 - m21 * m30;
                float a2313 = m12 * m33 - m13 * m32;
                float a1313 = m11 * m33 - m13 * m31;
                float a1213 = m11 * m32 - m12 * m31;
                float a2312 = m12 * m23 - m13 * m22;
                float a1312 = m11 * m23 - m13 * m21;
                float a1212 = m11 * m22 - m12 * m21;
                float a0313 = m10 * m33 - m13 * m30;
                float a0213 = m10 * m32 - m12 * m30;
                float a0312 = m10 * m23 - m13 * m20;
                float a0212 = m10 * m22 - m12 * m20;
                float a0113 = m10 * m31 - m11 * m30;
                float a0112 = m10 * m21 - m11 * m20;

                float det = m00 * (m11 * a2323 - m12 * a1323 + m13 * a1223)
                    - m01 * (m10 * a2323 - m12 * a0323 + m13 * a0223)
                    + m02 * (m10 * a1323 - m11 * a0323 + m13 * a0123)
                    - m03 * (m10 * a1223 - m11 * a0223 + m12 * a0123);
                if (det == 0f)
                {
                    return zero;
                }
                det = 1f / det;

                Matrix4x4 r;
                r.m00 = det * (m11 * a2323 - m12 * a1323 + m13 * a1223);
                r.m01 = det * -(m01 * a2323 - m02 * a1323 + m03 * a1223);
                r.m02 = det * (m01 * a2313 - m02 * a1313 + m03 * a1213);
                r.m03 = det * -(m01 * a2312 - m02 * a1312 + m03 * a1212);
                r.m10 = det * -(m10 * a2323 - m12 * a0323 + m13 * a0223);
                r.m11 = det * (m00 * a2323 - m02 * a0323 + m03 * a0223);
                r.m12 = det * -(m00 * a2313 - m02 * a0313 + m03 * a0213);
                r.m13 = det * (m00 * a2312 - m02 * a0312 + m03 * a0212);
                r.m20 = det * (m10 * a1323 - m11 * a0323 + m13 * a0123);
                r.m21 = det * -(m00 * a1323 - m01 * a0323 + m03 * a0123);
                r.m22 = det * (m00 * a1313 - m01 * a0313 + m03 * a0113);
                r.m23 = det * -(m00 * a1312 - m01 * a0312 + m03 * a0112);
                r.m30 = det * -(m10 * a1223 - m11 * a0223 + m12 * a0123);
                r.m31 = det * (m00 * a1223 - m01 * a0223 + m02 * a0123);
                r.m32 = det * -(m00 * a1213 - m01 * a0213 + m02 * a0113);
                r.m33 = det * (m00 * a1212 - m01 * a0212 + m02 * a0112);
                return r;
            }
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 cx = q * new Vector3(s.x, 0f, 0f);
            Vector3 cy = q * new Vector3(0f, s.y, 0f);
            Vector3 cz = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 m;
            m.m00 = cx.x; m.m01 = cy.x; m.m02 = cz.x; m.m03 = pos.x;
            m.m10 = cx.y; m.m11 = cy.y; m.m12 = cz.y; m.m13 = pos.y;
            m.m20 = cx.z; m.m21 = cy.z; m.m22 = cz.z; m.m23 = pos.z;
            m.m30 = 0f; m.m31 = 0f; m.m32 = 0f; m.m33 = 1f;
            return m;
        }

        public Vector3 MultiplyPoint(Vector3 v)
        {
            Vector3 r;
            r.x = m00 * v.x + m01 * v.y + m02 * v.z + m03;
            r.y = m10 * v.x + m11 * v.y + m12 * v.z + m13;
            r.z = m20 * v.x + m21 * v.y + m22 * v.z + m23;
            float w = 1f / (m30 * v.x + m31 * v.y + m32 * v.z + m33);
            r.x *= w;
            r.y *= w;
            r.z *= w;
            return r;
        }

        public Vector3 MultiplyPoint3x4(Vector3 v)
        {
            return new Vector3(
                m00 * v.x + m01 * v.y + m02 * v.z + m03,
                m10 * v.x + m11 * v.y + m12 * v.z + m13,
                m20 * v.x + m21 * v.y + m22 * v.z + m23);
        }

        public Vector3 MultiplyVector(Vector3 v)
        {
            return new Vector3(
                m00 * v.x + m01 * v.y + m02 * v.z,
                m10 * v.x + m11 * v.y + m12 * v.z,
                m20 * v.x + m21 * v.y + m22 * v.z);
        }

        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    r[row, col] = lhs[row, 0] * rhs[0, col] + lhs[row, 1] * rhs[1, col] + lhs[row, 2] * rhs[2, col] + lhs[row, 3] * rhs[3, col];
                }
            }
            return r;
        }

        public static Vector4 operator *(Matrix4x4 lhs, Vector4 v)
        {
            return new Vector4(
                lhs.m00 * v.x + lhs.m01 * v.y + lhs.m02 * v.z + lhs.m03 * v.w,
                lhs.m10 * v.x + lhs.m11 * v.y + lhs.m12 * v.z + lhs.m13 * v.w,
                lhs.m20 * v.x + lhs.m21 * v.y + lhs.m22 * v.z + lhs.m23 * v.w,
                lhs.m30 * v.x + lhs.m31 * v.y + lhs.m32 * v.z + lhs.m33 * v.w);
        }

        public static bool operator ==(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            for (int i = 0; i < 16; i++)
            {
                if (lhs[i] != rhs[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static bool operator !=(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Matrix4x4 && this == (Matrix4x4)other;
        }

        public override int GetHashCode()
        {
            int h = 0;
            for (int i = 0; i < 16; i++)
            {
                h = h * 31 + this[i].GetHashCode();
            }
            return h;
        }

        public override string ToString()
        {
            return ToString("F5");
        }

        public string ToString(string format)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    sb.Append(this[row, col].ToString(format, CultureInfo.InvariantCulture));
                    sb.Append(col < 3 ? "\t" : "\n");
                }
            }
            return sb.ToString();
        }
    }
}
