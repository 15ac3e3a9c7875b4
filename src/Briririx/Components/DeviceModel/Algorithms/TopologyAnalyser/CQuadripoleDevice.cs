/*
 * Builds electrical two-port models of segment devices from XML device descriptions. Each concrete
 * device reads its named parameters through PFSegPlanLoader.GetDeviceParameterNode into
 * CQuadripoleDeviceParameter objects, which parse value, scale factor and range from attributes.
 * Each Quadripole override turns the scaled values, at the frequency held by a CFreqParam, into a
 * CQuadripole. The power supply and the field bus barrier cascade their matrix with an internal
 * terminator matrix by multiplication, and the cable first corrects its resistance for
 * temperature.
 */
using System.Xml;
using System.Globalization;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.Services.CommonLibrary.SegmentChecker;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
	/// <summary>
	/// One numeric device parameter read from the attributes of an XML element. Getters apply the
	/// scale factor, while setters store raw values.
	/// </summary>
	public class CQuadripoleDeviceParameter
	{
		private double _value = double.NaN;
		private double _scaleFactor = 1.0;
		/// <summary>
		/// Until min or max attributes are given, the range is the inverted pair +infinity to
		/// -infinity, so no value satisfies Min &lt;= x &lt;= Max.
		/// </summary>
		private double _min = double.PositiveInfinity;
		private double _max = double.NegativeInfinity;

		public readonly string Name;
		public CQuadripoleDeviceParameter(XmlNode node)
		{
			DbC.RequireParameterNotNull(this, node, node.ParentNode);
			// The element must sit two levels below a DeviceData element, and its own tag becomes
			// Name.
			DbC.Require(this, node.ParentNode.ParentNode.Name == "DeviceData", "Node has to be a device data element");
			Name = node.Name;

			XmlAttribute attr;
			attr = node.Attributes["value"];
			DbC.Require(this, attr != null, "Parameter value attribute not found");
			// The value attribute is mandatory and is parsed with the invariant culture, so a
			// decimal point is required and malformed text throws. scaleFactor, min and max are
			// optional.
			_value = double.Parse(attr.Value, CultureInfo.InvariantCulture);

			attr = node.Attributes["scaleFactor"];
			if (attr != null) _scaleFactor = double.Parse(attr.Value, CultureInfo.InvariantCulture);
			attr = node.Attributes["min"];
			if (attr != null) _min = double.Parse(attr.Value, CultureInfo.InvariantCulture);
			attr = node.Attributes["max"];
			if (attr != null) _max = double.Parse(attr.Value, CultureInfo.InvariantCulture);
		}

		public double Value
		{
			get
			{
				// Every read is scaled: value 2 with scaleFactor 0.001 reads as 0.002. Assigning
				// 0.002 stores the raw number, which then reads as 0.000002.
				return _value * _scaleFactor;
			}
			set
			{
				_value = value;
			}
		}

		public double ScaleFactor
		{
			get
			{
				return _scaleFactor;
			}
			set
			{
				_scaleFactor = value;
			}
		}

		public double Min
		{
			get
			{
				// Scaling also applies to the infinite defaults, so a negative factor swaps their
				// signs and a factor of 0 turns them into NaN.
				return _min * _scaleFactor;
			}
			set
			{
				_min = value;
			}
		}

		public double Max
		{
			get
			{
				return _max * _scaleFactor;
			}
			set
			{
				_max = value;
			}   
		}
	}

	/// <summary>
	/// Power supply model: series resistance and inductivity, plus an internal terminator that is
	/// always cascaded in.
	/// </summary>
	public class CQuadripoleDevicePowerSupply : CQuadripoleDevice
	{
		public readonly CQuadripoleDeviceParameter Resistance;
		public readonly CQuadripoleDeviceParameter Inductivity;
		public readonly CQuadripoleDeviceParameter OutputVoltage;
		public readonly CQuadripoleDeviceParameter OutputCurrent;
		public readonly CQuadripoleDeviceParameter ResistanceInternalTerminator;
		public readonly CQuadripoleDeviceParameter CapacityInternalTerminator;

		public CQuadripoleDevicePowerSupply(XmlNode node) : base(node, DeviceType.PowerSupply)
		{
			XmlNode internalParamNode;
			// Each parameter element must exist, and a missing one fails the DbC member check
			// before construction goes on.
			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Resistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Resistance = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Inductivity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Inductivity = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "OutputVoltageRange");
			DbC.RequireMemberNotNull(this, internalParamNode);
			OutputVoltage = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "MinOuputCurrent");
			DbC.RequireMemberNotNull(this, internalParamNode);
			OutputCurrent = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_InternalTerminatorResistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			ResistanceInternalTerminator = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_InternalTerminatorCapacity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			CapacityInternalTerminator = new CQuadripoleDeviceParameter(internalParamNode);
		}

		public override CQuadripole Quadripole(ref CFreqParam f)
		{
			// Both matrices are built from the same frequency object. psa * ta keeps the power
			// supply first in the chain, and the order matters because matrix products do not
			// commute.
			Math.CComplexMatrix_2x2 psa = CQuadripole.QuadPowerSupply(ref f, Resistance.Value, Inductivity.Value).A;
			Math.CComplexMatrix_2x2 ta = CQuadripole.QuadTerminator(ref f, ResistanceInternalTerminator.Value, CapacityInternalTerminator.Value).A;
			return new CQuadripole(ref f, psa * ta);
		}
	}

	/// <summary>
	/// Cable model with an adjustable length and operating temperature, whose line resistance is
	/// corrected relative to the reference temperature.
	/// </summary>
	public class CQuadripoleDeviceCable : CQuadripoleDevice
	{
		/// <summary>
		/// The default is one degree above ReferenceTemperature, so the correction is nonzero
		/// unless Temperature is set.
		/// </summary>
		private double _temperature = 21;
		private const double ReferenceTemperature = 20.0;

		public readonly CQuadripoleDeviceParameter Capacity;
		public readonly CQuadripoleDeviceParameter Inductivity;
		public readonly CQuadripoleDeviceParameter TemperatureCoefficient;
		public readonly CQuadripoleDeviceParameter LineResistance;
		private double _length = 10.0; // meter

		public CQuadripoleDeviceCable(XmlNode node) : base(node, DeviceType.Cable)
		{
			XmlNode internalParamNode;

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Capacity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Capacity = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Inductivity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Inductivity = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "TempCoefficient");
			DbC.RequireMemberNotNull(this, internalParamNode);
			TemperatureCoefficient = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "LineResistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			LineResistance = new CQuadripoleDeviceParameter(internalParamNode);
		}

		public double Temperature
		{
			get
			{
				return _temperature;
			}
			set
			{
				_temperature = value;
			}
		}

		public double Length
		{
			get
			{
				return _length;
			}
			set
			{
				_length = value;
			}
		}

		public override CQuadripole Quadripole(ref CFreqParam f)
		{
			// Linear temperature correction: LineResistance 0.05, TemperatureCoefficient 0.004 and
			// the default 21 give 0.05 × (1 + 0.004 × 1) = 0.0502.
			double resistance = LineResistance.Value * (1 + TemperatureCoefficient.Value * (Temperature - ReferenceTemperature));
			// The corrected resistance is multiplied by 1000 before it reaches QuadCable with
			// Length, so with the numbers above QuadCable receives 50.2.
			return CQuadripole.QuadCable(ref f, Length, 1000*resistance, Inductivity.Value, Capacity.Value);
		}
	}

	public class CQuadripoleDeviceFieldBusBarrier : CQuadripoleDevice
	{
		/// <summary>
		/// Off by default, so Quadripole leaves out the internal terminator until
		/// EnableInternalTerminator is set.
		/// </summary>
		private bool _enableInternalTerminator;

		public readonly CQuadripoleDeviceParameter Resistance;
		public readonly CQuadripoleDeviceParameter Capacity;
		public readonly CQuadripoleDeviceParameter Inductivity;
		public readonly CQuadripoleDeviceParameter ResistanceInternalTerminator;
		public readonly CQuadripoleDeviceParameter CapacityInternalTerminator;
		public readonly CQuadripoleDeviceParameter SpurResistance;
		public readonly bool SupportsDiagnostics;
		public readonly bool IsDecoupled;

		public CQuadripoleDeviceFieldBusBarrier(XmlNode node) : base(node, DeviceType.FieldBusBarrier)
		{
			XmlNode internalParamNode;
			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Resistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Resistance = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Capacity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Capacity = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Inductivity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			Inductivity = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_InternalTerminatorResistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			ResistanceInternalTerminator = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_InternalTerminatorCapacity");
			DbC.RequireMemberNotNull(this, internalParamNode);
			CapacityInternalTerminator = new CQuadripoleDeviceParameter(internalParamNode);

			internalParamNode = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_SpurResistance");
			DbC.RequireMemberNotNull(this, internalParamNode);
			SpurResistance = new CQuadripoleDeviceParameter(internalParamNode);

			// Id is upper-cased and searched ordinally, so the marker matches in any letter case.
			// Both flags are always set together.
			if (Id.ToUpper().IndexOf("R4D0-FB-IA", System.StringComparison.Ordinal) >= 0) 
			{
				SupportsDiagnostics = true;
				IsDecoupled = true;
			}
			else
			{
				SupportsDiagnostics = false;
				IsDecoupled = false;
			}
		}

		public bool EnableInternalTerminator
		{
			get
			{
				return _enableInternalTerminator;
			}
			set
			{
				_enableInternalTerminator = value;
			}
		}

		public override CQuadripole Quadripole(ref CFreqParam f)
		{
			Math.CComplexMatrix_2x2 fbba = CQuadripole.QuadFiba(ref f, Resistance.Value, Inductivity.Value, Capacity.Value, SpurResistance.Value).A;
			// With the terminator enabled, the barrier matrix is multiplied by the terminator
			// matrix on the right. Otherwise the barrier model is returned alone.
			if (_enableInternalTerminator)
			{
				Math.CComplexMatrix_2x2 ta = CQuadripole.QuadTerminator(ref f, ResistanceInternalTerminator.Value, CapacityInternalTerminator.Value).A;
				return new CQuadripole(ref f, fbba * ta);
			}
			else
			{
				return new CQuadripole(ref f, fbba);
			}
		}
	}

	/// <summary>
	/// Common base: it holds the device Id and type, and each subclass must build its two-port
	/// model for a given frequency.
	/// </summary>
	public abstract class CQuadripoleDevice
	{
		public enum DeviceType 
		{ 
			Master,
			Cable, 
			PowerSupply, 
			FieldBusBarrier, 
			Terminator, 
			EndDevice 
		}

		public readonly string Id;
		public readonly DeviceType Type;
		public abstract CQuadripole Quadripole(ref CFreqParam f);

		protected CQuadripoleDevice(XmlNode node, DeviceType deviceType)
		{
			DbC.RequireParameterNotNull(this, node);
			// The node itself must be a Device element, and its Id comes from
			// PFSegPlanLoader.GetDeviceId.
			DbC.Require(this, node.Name == "Device", "Node has to be a device node");
			Id = PFSegPlanLoader.GetDeviceId(node);
			Type = deviceType;
		}
	}
}
