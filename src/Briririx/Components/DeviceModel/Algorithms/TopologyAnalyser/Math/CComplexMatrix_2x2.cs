using System;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.Math
{

    /// <summary>
    /// Stellt eine komplexwertige Matrix mit zwei Zeilen und 2 Spalten dar.
    /// </summary>
    public class CComplexMatrix_2x2
    {
        /// <summary>
        /// Element order is row then column: [0,1] is A12.
        /// </summary>
        private CComplex[,] _A = new CComplex[2, 2];

        //Constructors
        public CComplexMatrix_2x2()
        {
            A11 = 0;
            A12 = 0;
            A21 = 0;
            A22 = 0;
        }

        public CComplexMatrix_2x2( CComplexMatrix_2x2 o )
        {
            // The elements are shared with the source matrix, not copied.
            A11 = o.A11;
            A21 = o.A21;
            A12 = o.A12;
            A22 = o.A22;
        }

        public CComplexMatrix_2x2(CComplex c11, CComplex c12, CComplex c21, CComplex c22)
        {
            A11 = c11;
            A12 = c12;
            A21 = c21;
            A22 = c22;
        }

        /// <summary>
        /// Potenziert die Matrix X mal
        /// </summary>
        /// <param name="a">Eine Vierpolmatrix</param>
        /// <param name="pow">Exponent</param>
        /// <returns>Gibt a^x zurück</returns>
        public static CComplexMatrix_2x2 Pow(CComplexMatrix_2x2 a, int pow)
        {
            // Exponent 0 gives a new identity matrix.
            if (pow == 0)
                return UnitMatrix;

            if (pow < 0) 
                throw new ArgumentException("Pow must be a positive number.");

            // Multiplies pow-1 times in a row, so the cost grows with the exponent; a 500-unit
            // cable needs 499 multiplications.
            CComplexMatrix_2x2 tmp = new CComplexMatrix_2x2(a);

            // Products of matrices in this form stay in this form, so the order of factors does
            // not change the result.
            for (int i = 1; i < pow; i++)
                tmp *= a;

            return tmp;
        }

        /// <summary>
        /// Einheitsmatrix
        /// </summary>
        public static CComplexMatrix_2x2 UnitMatrix
        {
            get
            {
                return new CComplexMatrix_2x2(
                    new CComplex(1, 0),
                    new CComplex(0, 0),
                    new CComplex(0, 0),
                    new CComplex(1, 0)
                );
            }
        }

        /// <summary>
        /// Nullmatrix
        /// </summary>
        public static CComplexMatrix_2x2 ZeroMatrix
        {
            get
            {
                return new CComplexMatrix_2x2(
                    new CComplex(0, 0),
                    new CComplex(0, 0),
                    new CComplex(0, 0),
                    new CComplex(0, 0)
                );
            }
        }

        //Overloaded operators

        /// <summary>
        /// Addition zweier Matrizen
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CComplexMatrix_2x2 operator +(CComplexMatrix_2x2 a, CComplexMatrix_2x2 b)
        {
            // Each sum builds a new complex value, so a and b stay unchanged.
            CComplexMatrix_2x2 tmp = new CComplexMatrix_2x2();

            tmp.A11 = a.A11 + b.A11;
            tmp.A12 = a.A12 + b.A12;
            tmp.A21 = a.A21 + b.A21;
            tmp.A22 = a.A22 + b.A22;

            return tmp;

        }

        /// <summary>
        /// Subtraktion zweier Matrizen
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CComplexMatrix_2x2 operator -(CComplexMatrix_2x2 a, CComplexMatrix_2x2 b)
        {
            CComplexMatrix_2x2 tmp = new CComplexMatrix_2x2();

            tmp.A11 = a.A11 - b.A11;
            tmp.A12 = a.A12 - b.A12;
            tmp.A21 = a.A21 - b.A21;
            tmp.A22 = a.A22 - b.A22;

            return tmp;
        }

        /// <summary>
        /// Multiplikation zweier Matrizen
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CComplexMatrix_2x2 operator *(CComplexMatrix_2x2 a, CComplexMatrix_2x2 b)
        {
            // Ordinary row-by-column product; the order of a and b matters for general matrices.
            CComplexMatrix_2x2 tmp = new CComplexMatrix_2x2();

            //Rows
            tmp.A11 = a.A11 * b.A11 + a.A12 * b.A21;
            tmp.A12 = a.A11 * b.A12 + a.A12 * b.A22;
            tmp.A21 = a.A21 * b.A11 + a.A22 * b.A21;
            tmp.A22 = a.A21 * b.A12 + a.A22 * b.A22;

            return tmp;
        }

        /// <summary>
        /// Skalarmultiplikation einer Matrix mit einem double-Wert
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static CComplexMatrix_2x2 operator *(double a, CComplexMatrix_2x2 b)
        {
            CComplexMatrix_2x2 tmp = new CComplexMatrix_2x2();

            tmp.A11 = (CComplex)a * b.A11;
            tmp.A12 = (CComplex)a * b.A12;
            tmp.A21 = (CComplex)a * b.A21;
            tmp.A22 = (CComplex)a * b.A22;

            return tmp;
        }

        /// <summary>
        /// Gets the current matrix or sets its elements from another matrix.
        /// </summary>
        /// <value>
        /// The matrix itself.
        /// </value>
        public CComplexMatrix_2x2 A
        {
            // Returns this instance, not a copy.
            get
            {
                return this;
            }

            set
            {
                // Copies the element references of value into this matrix; a and value may be the
                // same object.
                this._A[0, 0] = value.A11;
                this._A[0, 1] = value.A12;
                this._A[1, 0] = value.A21;
                this._A[1, 1] = value.A22;
            }
        }

        /// <summary>
        /// Element an der Stelle A11
        /// </summary>
        public CComplex A11
        {
            get
            {
                return this._A[0, 0];
            }

            set
            {
                this._A[0, 0] = value;
            }
        }

        /// <summary>
        /// Element an der Stelle A12
        /// </summary>
        public CComplex A12
        {
            get
            {
                return this._A[0, 1];
            }

            set
            {
                this._A[0, 1] = value;
            }
        }

        /// <summary>
        /// Element an der Stelle A21
        /// </summary>
        public CComplex A21
        {
            get
            {
                return this._A[1, 0];
            }

            set
            {
                this._A[1, 0] = value;
            }
        }

        /// <summary>
        /// Element an der Stelle A22
        /// </summary>
        public CComplex A22
        {
            get
            {
                return this._A[1, 1];
            }

            set
            {
                this._A[1, 1] = value;
            }
        }
    }
}
