using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// Describes a function which should be made available within the PlugInFactory framework.
    /// <example>
    /// This includes all functions which are specified within the CSV file 
    /// format not only. Examples of functions are selftest, recommended actions, parameter optimizations 
    /// (e.g. savitsky-golay), quick tests, etc.
    /// </example>
    /// <seealso cref="T:PrireLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServerItf"/>
    /// </summary>
    [Serializable]
    public class FunctionDescriptor : CustomHashDataServiceParameterBase, ICloneable
    {
        /// <summary>
        /// Appended to an internal name to form the identifier of the printable variant.
        /// </summary>
        public const string PrintFunctionSuffix = "-print";

        /// <summary>
        /// Defines the functions component in which the controlled function should be 
        /// arranged in.
        /// </summary>
        public enum EApplicationId
        {
            None,
            Diagnosis,
            Observe,
            Force,
            OfflineParameterize,
            OnlineParameterize,
            Configuration,
            /// <summary>
            /// Offline work on the dataset (the ZenraFenComm function manager's offline GUI).
            /// </summary>
            OfflineOfflineApplication,
            /// <summary>
            /// Offline parameterization screens (the AlvatecPort function manager's offline GUI).
            /// </summary>
            OfflineParameterization,
            /// <summary>
            /// Online screens hosted in the FDT frame (the AlvatecPort function manager's online GUI).
            /// </summary>
            OnlineFdtHost,
            /// <summary>
            /// A function of the FDT frame's own kind (the AlvatecForPrm function manager's offline GUI).
            /// </summary>
            FDT,
            /// <summary>
            /// No application given (the AlvatecForPrm function manager's reports and online helper functions).
            /// </summary>
            NotDefined,
            /// <summary>
            /// The classic (generation 2) screens (the ADM function manager's offline GUI).
            /// </summary>
            G2_0_Classic_UI,
            /// <summary>
            /// The generic (generation 3) screens (the ADM function manager's online GUIs and tools).
            /// </summary>
            G3_0_Generic_UI,
            /// <summary>
            /// A device function of the Profibus segment (the ADM function manager's monitoring).
            /// </summary>
            DeviceFunction_PROFIBUS,
            /// <summary>
            /// A device function of the FF H1 segment (the ADM function manager's diagnostics).
            /// </summary>
            DeviceFunction_FF_H1,
            /// <summary>
            /// A technical report (the ADM function manager's slim online GUI).
            /// </summary>
            Technical_Report,
            /// <summary>
            /// The ADM screens that the DM-AM function manager reuses (firmware update, history export, ...).
            /// </summary>
            Adm,
            /// <summary>
            /// The DM-AM's own screens (the DM-AM function manager's online GUI).
            /// </summary>
            Dmam,
            /// <summary>
            /// The names the FDH-1 function manager gives its offline and online parameterization GUIs.
            /// </summary>
            IAM_OfflineParameterizationGui = OfflineParameterization,
            IAM_OnlineParameterizationGui = OnlineParameterize,
            /// <summary>
            /// The names the ZenraFen function manager gives (its GUIs OR the manufacturer specific
            /// application into theirs, which adds nothing here).
            /// </summary>
            NONE = None,
            CP_PARAMETERIZATION = OnlineParameterize,
            DTM_PARAMETERIZATION = OfflineParameterize,
            CP_MEASUREMENT = Observe,
            CP_DIAGNOSTIC = Diagnosis,
            CP_MANUFACTURER_SPECIFIC_APPLICATION = None
        }

        /// <summary>
        /// Holds the enum's default value until a setter is called, and the hints stay empty until
        /// then.
        /// </summary>
        private FunctionState _enabled;
        private LocalizedString _enabledHint = LocalizedString.Empty;
        private FunctionState _enabledInMenus;
        private LocalizedString _enabledInMenusHint = LocalizedString.Empty;

        public readonly string InternalName;

        /// <summary>
        /// Name of the function.
        /// </summary>
        public readonly LocalizedString Name;

        /// <summary>
        /// The short description of the function.
        /// </summary>
        public readonly LocalizedString Help;

        /// <summary>
        /// Any function which should be executed within the GUI process,
        /// should declare themself to be a GUI function by setting this to <value>true</value>
        /// </summary>
        public readonly bool IsGuiFunction;

        /// <summary>
        /// Any function which should be executed in within the OPC process. Available for the 
        /// OPC oriented user program which initiates the execution of the function by calling one 
        /// of the Method calls <br /><see cref="T:PrireLin.Services.Application.OnlineFunction.OnlineFunctionExecutionService.IOnlineClient"/><br /> or
        ///  <br /><see cref="T:PrireLin.Services.Application.OnlineFunction.OnlineFunctionExecutionService.IOnlineExecutor"/> should declare themself to be a on line function by setting this to <value>true</value>
        /// </summary>
        public readonly bool IsOnlineFunction;

        /// <summary>
        /// Any function which should be made printable and which should be made a 'Print'
        /// menu item should set this property to <value>true</value> in order to let 'Easy Strategy'
        /// or any other application, which builds up any printing data, know that there is a custom
        /// version ready for printing.
        /// </summary>
        public bool Printable;

        /// <summary>
        /// The unique function id
        /// </summary>
        public readonly int FunctionId;

        /// <summary>
        /// The id of the functions component
        /// </summary>
        public readonly EApplicationId ApplicationId;

        /// <summary>
        /// The icon of the function.
        /// </summary>
        public LocalizedImage Icon = LocalizedImage.Empty;

        /// <summary>
        /// Uses the placeholder name "NoName", id 0 and no application, with empty name and help.
        /// </summary>
        public FunctionDescriptor() 
            : this("NoName", LocalizedString.Empty, LocalizedString.Empty, 
            0, EApplicationId.None, false, false)
        {
        }

		/// <summary>
		/// Icon, Printable and both enabled states are not set here and keep their defaults.
		/// </summary>
		public FunctionDescriptor( string internalName, LocalizedString name, LocalizedString help, int id, EApplicationId appId,
			bool isGuiFunction, bool isOnlineFunction)
        {
            InternalName = internalName;
            Name = name;
            Help = help;
            IsGuiFunction = isGuiFunction;
            IsOnlineFunction = isOnlineFunction;
            FunctionId = id;
            ApplicationId = appId;
        }

        /// <summary>
        /// True if function is enabled.
        /// </summary>
        public bool Enabled
        {
            // True only for Enabled; every disabled state gives false.
            get { return _enabled == FunctionState.Enabled; }
        }

        /// <summary>
        /// The enabled state of the function.
        /// </summary>
        public FunctionState EnabledState
        {
            get { return _enabled; }
        }

        /// <summary>
        /// The hint for the enabled state of the function.
        /// </summary>
        public LocalizedString EnabledHint
        {
            get { return _enabledHint; }
        }

        /// <summary>
        /// Function enabled in menus.
        /// </summary>
        public bool EnabledInMenus
        {
            // Enabled in menus only when the function itself is enabled as well.
            get { return _enabled == FunctionState.Enabled && _enabledInMenus == FunctionState.Enabled; }
        }

        /// <summary>
        /// Function enabled in menus.
        /// </summary>
        public FunctionState EnabledInMenusState
        {
            // When the function itself is not enabled, its own state is reported instead of the
            // menu state, so a disabled function never shows as enabled in a menu.
            get { return _enabled == FunctionState.Enabled
                ? _enabledInMenus : _enabled; }
        }

        /// <summary>
        /// The hint for the enabled state of the function in menus.
        /// </summary>
        public LocalizedString EnabledInMenusHint
        {
            // The hint follows the same rule as the menu state: the function's own hint wins while
            // it is not enabled.
            get { return _enabled == FunctionState.Enabled
                ? _enabledInMenusHint : _enabledHint; }
        }

        /// <summary>
        /// Sets the enabling state of a function.
        /// </summary>
        /// <param name="enabledState">The enabled state of the function.</param>
        /// <param name="customHint">The hint message.</param>
        public void SetEnabledState(FunctionState enabledState, LocalizedString customHint)
        {
            // This overload is only for DisabledCustom, where the caller supplies the hint.
            DbC.Assert(this, (enabledState == FunctionState.DisabledCustom), 
                "Call of wrong overloaded method. Use other one.");
            _enabled = enabledState;
            _enabledHint = customHint;
        }

        /// <summary>
        /// Sets the enabling state of a function.
        /// </summary>
        /// <param name="enabledState">The enabled state of the function.</param>
        public void SetEnabledState(FunctionState enabledState)
        {
            // Every state except DisabledCustom takes its hint from the enum entry's label.
            DbC.Assert(this, (enabledState != FunctionState.DisabledCustom), 
                "Call of wrong overloaded method. Use other one.");
            _enabled = enabledState;
            // The hint is read from the state just stored, so state and hint always change
            // together.
            _enabledHint = EnumAttributeExtractor.GetEnumEntryLabel(_enabled);
        }

        /// <summary>
        /// Sets the enabled state of the function in the GUI menus.
        /// </summary>
        /// <param name="enabledState">The enabled state of the function.</param>
        /// <param name="customHint">The hint message.</param>
        public void SetEnabledInMenusState(FunctionState enabledState, LocalizedString customHint)
        {
            // Only for DisabledCustom, with a hint given by the caller.
            DbC.Assert(this, (enabledState == FunctionState.DisabledCustom), 
                "Call of wrong overloaded method. Use other one.");
            _enabledInMenus = enabledState;
            _enabledInMenusHint = customHint;
        }

        /// <summary>
        /// Sets the enabled state of the function in the GUI menus.
        /// </summary>
        /// <param name="enabledState">The enabled state of the function.</param>
        public void SetEnabledInMenusState(FunctionState enabledState)
        {
            // Every state except DisabledCustom takes the enum entry's label as its hint.
            DbC.Assert(this, (enabledState != FunctionState.DisabledCustom),
                "Call of wrong overloaded method. Use other one.");
            _enabledInMenus = enabledState;
            _enabledInMenusHint = EnumAttributeExtractor.GetEnumEntryLabel(_enabledInMenus);
        }

        public override string ToString()
        {
            return "Function descriptor: " + Name + " (" + InternalName + ")";
        }

        /// <summary>
        /// The enabled states and hints are part of the hash data, so changing a state changes the
        /// hash data.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(InternalName);
            customHashFields.Add(Name);
            customHashFields.Add(Help);
            customHashFields.Add(Icon);
            customHashFields.Add(_enabled);
            customHashFields.Add(_enabledHint);
            customHashFields.Add(_enabledInMenus);
            customHashFields.Add(_enabledInMenusHint);
            customHashFields.Add(IsGuiFunction);
            customHashFields.Add(IsOnlineFunction);
            customHashFields.Add(Printable);
            customHashFields.Add(FunctionId);
            customHashFields.Add(ApplicationId);
        }

        /// <summary>
        /// A shallow copy: the name, help and icon objects are shared with the original, while the
        /// states and flags are copied.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }//class
}
