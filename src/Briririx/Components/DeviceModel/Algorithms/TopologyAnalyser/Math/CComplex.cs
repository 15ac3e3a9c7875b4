using System;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.Math
{
    /// <summary>
    /// Defines a complex number class in x-y coordinates, and supports basic
    /// mathematical operations along with modulus and phase calculations.
    /// </summary>
    public class CComplex
    {
        protected double m_real;				//Realteil
        protected double m_img;					//Imaginärteil

        /// <summary>
        /// Initializes a new instance of a complex number with the real and
        /// imaginary parts set to zero.
        /// </summary>
        public CComplex()
        {
            m_real = 0;
            m_img = 0;
        }

        /// <summary>
        /// Creates a new complex number with a real and imaginary
        /// component.
        /// </summary>
        /// <param name="real">The real component of the number.</param>
        /// <param name="img">The imaginary component of the number.</param>
        public CComplex(double real, double img)
        {
            m_real = real;
            m_img = img;
        }

        /// <summary>
        /// Creates a complex number from another complex number.
        /// </summary>
        /// <param name="a">An existing complex number.</param>
        public CComplex(CComplex a)
        {
            // Copies the values so that later changes to this number do not reach the source.
            m_real = a.m_real;
            m_img = a.m_img;
        }

        /// <summary>
        /// Creates a complex number from a number with an real component,
        /// and the imaginary part is set to zero.
        /// </summary>
        /// <param name="a">A double precision number.</param>
        public CComplex(double a)
        {
            m_real = a;
            m_img = 0;
        }

        /// <summary>
        /// Imaginärteil.
        /// </summary>
        public double Img
        {
            get { return m_img; }
            set { m_img = value; }
        }

        /// <summary>
        /// Realteil.
        /// </summary>
        public double Real
        {
            get { return m_real; }
            set { m_real = value; }
        }

        /// <summary>
        /// Gibt den Modul der Zahl zurück.
        /// </summary>
        public double Modul
        {
            get { return System.Math.Sqrt(m_real * m_real + m_img * m_img); }
        }

        /// <summary>
        /// Gibt den Phasenwinkel (im Bogenmaß) zurück.
        /// </summary>
        public double Phase
        {
            get { return System.Math.Atan2(m_img, m_real); }
        }


        /// <summary>
        /// Implicit conversion of a double precision real number to a complex 
        /// number.
        /// </summary>
        /// <param name="a">Double precision real.</param>
        /// <returns>A new complex number equal to the real argument.</returns>
        public static implicit operator CComplex(double a)
        {
            // Lets double literals appear wherever a complex value is expected, as in the factory
            // formulas.
            return new CComplex((double)a, (double)0);
        }

        /// <summary>
        /// Adds two complex numbers.
        /// </summary>
        /// <param name="a">The first complex number.</param>
        /// <param name="b">The second complex number.</param>
        /// <returns>
        /// Returns an object of type CComplex that is the sum of the two
        /// arguments.
        /// </returns>
        public static CComplex operator +(CComplex a, CComplex b)
        {
            //result = a + b
            double real = a.Real + b.Real;
            double img = a.Img + b.Img;
            return new CComplex(real, img);
        }

        /// <summary>
        /// Subtracts two complex numbers.
        /// </summary>
        /// <param name="a">The complex number to be subtracted from.</param>
        /// <param name="b">The complex number to subtract from the first argument.</param>
        /// <returns>
        /// Returns an object of type CComplex that is the result of
        /// the subtraction, (<c>a - b</c>).
        /// </returns>
        public static CComplex operator -(CComplex a, CComplex b)
        {
            //result = a - b
            double real = a.Real - b.Real;
            double img = a.Img - b.Img;
            return new CComplex(real, img);
        }

        /// <summary>
        /// Multiplies two complex numbers together.
        /// </summary>
        /// <param name="a">The first complex number.</param>
        /// <param name="b">The second complex number.</param>
        /// <returns>
        /// Returns an object of type CComplex that is the product
        /// of the complex numbers (<c>a * b</c>).
        /// </returns>
        public static CComplex operator *(CComplex a, CComplex b)
        {
            double real = a.Real*b.Real - a.Img * b.Img;
            double img  = a.Real * b.Img + b.Real * a.Img;
            return new CComplex(real, img);
        }

        /// <summary>
        /// Raises a complex number to an integer power.
        /// </summary>
        /// <param name="a">The complex number.</param>
        /// <param name="pow">The exponent.</param>
        /// <returns>
        /// Returns an object of type CComplex equal to <c>a^pow</c>.
        /// </returns>
        public static CComplex Pow(CComplex a, int pow)
        {
            // Any value to the power 0 gives 1 here, even 0.
            if (pow == 0)
                return new CComplex(1, 0);

            CComplex result = new CComplex(a);

            // Negative exponents skip the loop and return a itself, not its inverse.
            for (int i = 1; i < pow; i++)
                result *= a;

            return result;
        }

        /// <summary>
        /// Divides one complex number by another.
        /// </summary>
        /// <param name="a">The complex number being divided.</param>
        /// <param name="b">The complex number to divide by.</param>
        /// <returns>
        /// Returns an object of type CComplex equal to the result
        /// of the division, (<c>a / b</c>).
        /// </returns>
        public static CComplex operator /(CComplex a, CComplex b)
        {
            //          (a.Real * b.Real + a.Img * b.Img)       (b.Real * a.Img - a.Real * b.Img)
            //result =  ---------------------------------  + j ---------------------------------
            //           b.Real * b.Real + b.Img * b.Img         b.Real * b.Real + b.Img * b.Img

            double real = (a.Real * b.Real + a.Img * b.Img)/(b.Real * b.Real + b.Img * b.Img);
            // Division by 0+0j gives NaN or infinite parts rather than throwing.
            double img = (b.Real * a.Img - a.Real * b.Img) / (b.Real * b.Real + b.Img * b.Img);
            return new CComplex(real, img);
        }

        /// <summary>
        /// Invert this complex-number.
        /// </summary>
        /// <returns></returns>
        public static CComplex Inv(CComplex a) 
        {
            return new CComplex(1,0) / a;
        }

        /// <summary>
        /// Returns the absolute value (modulus) of a complex number.
        /// </summary>
        /// <param name="a">An object of type CComplex.</param>
        /// <returns>
        /// The modulus of the complex number represented as <c>a</c>.
        /// </returns>
        public static double Abs(CComplex a)
        {
            //
            //        +-------------------
            //        |      2         2
            // result = | a.Real + a.Img
            //       \|
            //
            return System.Math.Sqrt(a.Real*a.Real + a.Img*a.Img);
        }

        /// <summary>
        /// Gives the pase, in radians, of a complex number.
        /// </summary>
        /// <param name="a">An object of type CComplex</param>
        /// <returns>
        /// The angle, given in radians, of the complex number <c>a</c>.
        /// </returns>
        public static double Arg(CComplex a)
        {
            //    result = atan2( a.Img, a.Real )
            return System.Math.Atan2(a.Img, a.Real);
        }

        /// <summary>
        /// Not a number
        /// </summary>
        public static CComplex NaN
        {
            get
            {
                return new CComplex(Double.NaN,Double.NaN);
            }
        }

        /// <summary>
        /// Überprüfung ob eine CComplex Zugewiesene Variable 
        /// den Wert "NaN" hat.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static bool IsNaN(CComplex a)
        {

            // True when either part is NaN.
            return Double.IsNaN(a.Real) | Double.IsNaN(a.Img);
        }
    }
}
