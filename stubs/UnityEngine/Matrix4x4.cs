// Stand-in for Unity's Matrix4x4: a row-major 4x4 matrix (column vectors) for the
// transform's local <-> world matrices.
using System;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        private float[] m;

        private float this[int row, int col]
        {
            // An unset matrix reads as identity here, while Unity's default Matrix4x4 is all
            // zeros. A zero matrix must therefore be written out element by element, as inverse
            // does.
            get { return m == null ? (row == col ? 1f : 0f) : m[row * 4 + col]; }
            set
            {
                if (m == null)
                {
                    m = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
                }
                m[row * 4 + col] = value;
            }
        }

        public static Matrix4x4 identity { get { return new Matrix4x4(); } }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Matrix4x4 r = new Matrix4x4();
            Vector3[] axes = { q * Vector3.right * s.x, q * Vector3.up * s.y, q * Vector3.forward * s.z, pos };
            for (int c = 0; c < 4; c++)
            {
                r[0, c] = axes[c].x;
                r[1, c] = axes[c].y;
                r[2, c] = axes[c].z;
            }
            return r;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += a[i, k] * b[k, j];
                    }
                    r[i, j] = sum;
                }
            }
            return r;
        }

        // Gauss-Jordan elimination with partial pivoting; a singular matrix gives zero.
        public Matrix4x4 inverse
        {
            get
            {
                double[,] a = new double[4, 8];
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        a[i, j] = this[i, j];
                    }
                    a[i, 4 + i] = 1;
                }
                for (int c = 0; c < 4; c++)
                {
                    int p = c;
                    for (int i = c + 1; i < 4; i++)
                    {
                        if (Math.Abs(a[i, c]) > Math.Abs(a[p, c]))
                        {
                            p = i;
                        }
                    }
                    if (Math.Abs(a[p, c]) < 1e-12)
                    {
                        Matrix4x4 zero = new Matrix4x4();
                        for (int k = 0; k < 16; k++)
                        {
                            zero[k / 4, k % 4] = 0f;
                        }
                        return zero;
                    }
                    for (int j = 0; j < 8; j++)
                    {
                        double t = a[c, j];
                        a[c, j] = a[p, j];
                        a[p, j] = t;
                    }
                    double d = a[c, c];
                    for (int j = 0; j < 8; j++)
                    {
                        a[c, j] /= d;
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (i != c && a[i, c] != 0)
                        {
                            double f = a[i, c];
                            for (int j = 0; j < 8; j++)
                            {
                                a[i, j] -= f * a[c, j];
                            }
                        }
                    }
                }
                Matrix4x4 r = new Matrix4x4();
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        r[i, j] = (float)a[i, 4 + j];
                    }
                }
                return r;
            }
        }

        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(
                this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
                this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
                this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
        }

        public Vector3 MultiplyPoint(Vector3 p)
        {
            Vector3 r = MultiplyPoint3x4(p);
            float w = this[3, 0] * p.x + this[3, 1] * p.y + this[3, 2] * p.z + this[3, 3];
            // A w of zero leaves the point undivided here, while Unity divides regardless and
            // gives infinities or NaN.
            return w != 0f && w != 1f ? r / w : r;
        }

        public Vector3 MultiplyVector(Vector3 v)
        {
            return MultiplyPoint3x4(v) - MultiplyPoint3x4(Vector3.zero);
        }
    }
}
