/*
 * Builds and evaluates two-port chain matrices for the topology analyser. The static factories
 * turn component values and the shared frequency into a 2x2 complex matrix for a filter, cable,
 * device, master, supply, protector or terminator, and the calc_ methods apply that matrix to
 * voltages, currents and load impedances. A quadripole is itself a CComplexMatrix_2x2, so two
 * stages are combined by matrix multiplication. Shunt branches use the form (1, 0, Y, 1) with Y
 * the branch admittance, and series parts use (1, Z, 0, 1).
 */
using System;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.Math;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    public class CQuadripole : CComplexMatrix_2x2
    {
        protected CFreqParam _freq;

        /// <summary>
        /// The A setter copies the four element references of mat into this object's own array, so
        /// a later Pow call reassigns elements here and leaves mat's array untouched.
        /// </summary>
        public CQuadripole( ref CFreqParam freq, CComplexMatrix_2x2 mat )
        {
            _freq = freq;
            A = mat;
        }

        /// <summary>
        /// Frequenz.
        /// </summary>
        public CFreqParam Freq
        {
            get { return _freq; }
            set { _freq = value; }
        }

        /// <summary>
        /// omega = 2 * PI * f.
        /// </summary>
        public double omega
        {
            // At 50 Hz this gives 2π·50 ≈ 314.16 rad/s; the setter inverts the same formula.
            get { return 2 * System.Math.PI * _freq.Freq; }
            set { _freq.Freq = value / (2 * System.Math.PI); }
        }

        /// <summary>
        /// Potenzieren der Matrix.
        /// </summary>
        /// <param name="i">Exponent</param>
        /// <returns></returns>
        public CQuadripole Pow(int i)
        {   
            // Replaces this matrix's elements with A^i and returns this same instance, so the
            // quadripole changes in place; i of 0 yields the unit matrix and a negative i throws
            // ArgumentException.
            A = CComplexMatrix_2x2.Pow(A, i);
            return this;
        }

        public CComplex calc_zin()
        {
            //Eingangsimpedanz bei a in Leerlauf
            return A.A11 / A.A21;
        }

        public CComplex calc_zin_given_ZL(CComplex ZL)
        {
            // Example: an end device with R = 100 has the matrix (1, 0, 0.01, 1); with ZL = 50 the
            // result is 50 / (0.01·50 + 1) ≈ 33.3, the parallel value of 100 and 50.
            return (A.A11 * ZL + A.A12) / (A.A21 * ZL + A.A22);
        }

        public CComplex calc_u2_given_u1_ZL(CComplex u1, CComplex ZL)
        {
            return u1 * ZL / (A.A12 + A.A11 * ZL);
        }

        public CComplex calc_u1_given_u2_ZL(CComplex u2, CComplex ZL)
        {
            return u2 * (A.A12 + A.A11 * ZL) / ZL;
        }

        public CComplex calc_i1_given_i2_ZL(CComplex i2, CComplex ZL)
        {
            // i2 counts current flowing into port 2, so the load sees u2 = -ZL·i2; putting that
            // into calc_i1_given_u2_i2 gives this expression, and the calc_u methods follow the
            // same way.
            return (CComplex)(-1.0) * (A.A21 * ZL + A.A22) * i2;
        }

        public CComplex calc_i2_given_i1_ZL(CComplex i1, CComplex ZL)
        {
            return new CComplex(-1, 0) * i1 / (A.A21 * ZL + A.A22);
        }

        public CComplex calc_u1_given_u2_i2(CComplex u2, CComplex i2)
        {
            return A.A11 * u2 - A.A12 * i2;
        }

        public CComplex calc_i1_given_u2_i2(CComplex u2, CComplex i2)
        {
            return A.A21 * u2 - A.A22 * i2;
        }

        //Factory methods (Filter)
        public static CQuadripole QuadFiba(ref CFreqParam f, double R, double L, double C, double spurR)
        {
            CComplex z1 = R;
            CComplex z2 = new CComplex(0, f.Omega * L);
            CComplex z3 = new CComplex(0, f.Omega * C);

            // Sum of the admittances of R, L and C in parallel; z3 already holds the capacitor's
            // admittance jωC, not an impedance, and the shunt stage comes before the series spurR
            // stage.
            CComplex n = (CComplex)1 / z1 + (CComplex)1 / z2 + z3;

            //Real
            CComplexMatrix_2x2 p = new CComplexMatrix_2x2(1, 0, n, 1);

            //Spurbreite
            CComplexMatrix_2x2 spurQ = new CComplexMatrix_2x2(1, spurR, 0, 1);
            
            return new CQuadripole(ref f,p*spurQ);
        }

        //Factory methods (Kabel)
        public static CQuadripole QuadCable(ref CFreqParam f, double len, double R, double L, double C)
        {
            CComplexMatrix_2x2 chainMatrix;
            
            // One π section: series impedance (R + jωL)/1000 with C/2000 of shunt capacitance at
            // each end; it is raised to (int)len, so 12.7 gives 12 sections, len below 1 gives the
            // unit matrix and len of -1 or less throws.
            CComplex z1 = R/1000;
            CComplex z2 = new CComplex(0,f.Omega * L/1000);
            CComplex z3 = (CComplex)1/new CComplex(0,f.Omega * C/2000);
            
            CComplex z4 = z1 + z2;
            CComplex z5 = z3;

            chainMatrix = new CComplexMatrix_2x2((z4 + z5) / z5, z4, ((z5 + z5) + z4) / (z5 * z5), (z4 + z5) / z5);
            chainMatrix = CComplexMatrix_2x2.Pow(chainMatrix, (int)len);
            
            return new CQuadripole(ref f, chainMatrix);
        }

        //Factory methods (internes Gerät)
        public static CQuadripole QuadEndDevice(ref CFreqParam f, double R)
        {
            CComplex n = (CComplex)(1 / R);
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, n, 1)
            );
        }

        //Factory methods (Master)
        public static CQuadripole QuadMaster(ref CFreqParam f, double R)
        {
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, (CComplex)(1 / R), 1)
            );
        }

        //Factory methods (Netzspeisung)
        public static CQuadripole QuadPowerSupply(ref CFreqParam f, double R, double L)
        {
            CComplex z1 = new CComplex(0, f.Omega * L);
            CComplex z2 = (CComplex)R + z1;
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, (CComplex)1 / z2, 1)
            );
        }

        public static CQuadripole QuadSegmentProtector(ref CFreqParam f, double R, double C)
        {
            CComplex z1 = new CComplex(0, f.Omega * C);
            CComplex z2 = (CComplex)(1 / R) + z1;
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, z2, 1)
            );
        }

        //Factory methods (Überspannungsschutz)
        public static CQuadripole QuadSurgeProtector(ref CFreqParam f, double R, double C)
        {
            CComplex z1 = new CComplex(0, f.Omega * C);
            CComplex z2 = (CComplex)R + ((CComplex)1 / z1);
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, (CComplex)1 / z2, 1)
            );
        }

        //Factory methods (Terminator)
        public static CQuadripole QuadTerminator(ref CFreqParam f, double R, double C)
        {
            // -1/(ωC) is the capacitor's reactance, so z2 is the admittance of R in series with C,
            // the same branch QuadSurgeProtector builds through 1/z1.
            CComplex z1 = new CComplex(0, -1 / (f.Omega * C));
            CComplex z2 = (CComplex)1 / ((CComplex)R + z1);
            return new CQuadripole(ref f,
                new CComplexMatrix_2x2(1, 0, z2, 1)
            );
        }

        //Factory methods (Simple - Alle Leitungen identifizieren)
        public static CQuadripole QuadSimple(ref CFreqParam f) 
        {
            // The tiny shunt admittance leaves the path nearly transparent while keeping A21
            // nonzero, so calc_zin's A11/A21 stays finite at 1e100.
            return new CQuadripole(ref f, new CComplexMatrix_2x2(1, 0, 1e-100, 1));
        }

    }
}
