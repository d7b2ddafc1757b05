using System;

namespace Brimerel.TriPlusII.DataObjects
{
	/// <summary>
	/// Main or virtual instrument.
	/// </summary>
	public enum eInstrumentMode
	{
		Main,
		Virtual,
		/// <summary>
		/// The main instrument, by the name the configuration dialog offers.
		/// </summary>
		Normal = Main,
		/// <summary>
		/// The main instrument: it connects to the robot in the client role LC1.
		/// </summary>
		LC1 = Main,
		/// <summary>
		/// The main instrument, driven by the data-system driver (its client role).
		/// </summary>
		LiquidChromatography = Main,
		/// <summary>
		/// The virtual instrument, driven through the sequences of the other data system (role LC2).
		/// </summary>
		UsingSequence = Virtual
	};

	/// <summary>
	/// Audit trail options; the values are fixed from 0 to 4.
	/// </summary>
	public enum eAuditTrailID
	{
		/// <summary>
		/// No audit trail.
		/// </summary>
		Audit_None = 0,
		/// <summary>
		/// Read-only.
		/// </summary>
		Audit_ReadOnly = 1,
		/// <summary>
		/// No comments.
		/// </summary>
		Audit_NoComments = 2,
		/// <summary>
		/// Comments per method.
		/// </summary>
		Audit_MethodComments = 3,
		/// <summary>
		/// Comments per parameter.
		/// </summary>
		Audit_ParamComments = 4
	}

	/// <summary>
	/// GC is 0, so COM_1 through COM_8 map to 1 through 8.
	/// </summary>
	public enum eSerialPort
	{
		/// <summary>
		/// GC.
		/// </summary>
		GC,
		/// <summary>
		/// Serial port 1.
		/// </summary>
		COM_1,
		/// <summary>
		/// Serial port 2.
		/// </summary>
		COM_2,
		/// <summary>
		/// Serial port 3.
		/// </summary>
		COM_3,
		/// <summary>
		/// Serial port 4.
		/// </summary>
		COM_4,
		/// <summary>
		/// Serial port 5.
		/// </summary>
		COM_5,
		/// <summary>
		/// Serial port 6.
		/// </summary>
		COM_6,
		/// <summary>
		/// Serial port 7.
		/// </summary>
		COM_7,
		/// <summary>
		/// Serial port 8.
		/// </summary>
		COM_8
	};

	/// <summary>
	/// On is 0, so a default-initialized value reads as On.
	/// </summary>
	public enum eOnOff
	{
		/// <summary>
		/// On.
		/// </summary>
		On,
		/// <summary>
		/// Off.
		/// </summary>
		Off
	};

	/// <summary>
	/// Enable is 0, so a default-initialized value reads as Enable.
	/// </summary>
	public enum eEnableDisable
	{
		/// <summary>
		/// Enable.
		/// </summary>
		Enable,
		/// <summary>
		/// Disable.
		/// </summary>
		Disable
	};

	/// <summary>
	/// Wash station types.
	/// </summary>
	public enum eWashStationType
	{
		/// <summary>
		/// Standard.
		/// </summary>
		Standard,
		/// <summary>
		/// Large volume.
		/// </summary>
		Large_Volume,
		/// <summary>
		/// Fast wash.
		/// </summary>
		Fast_Wash
	};

	/// <summary>
	/// How the instrument is connected.
	/// </summary>
	public enum eConnectionType
	{
		/// <summary>
		/// Serial port.
		/// </summary>
		SerialPort,
		/// <summary>
		/// Network.
		/// </summary>
		Network
	};

	/// <summary>
	/// Chromatograph type.
	/// </summary>
	public enum eChromatographType
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown,
		/// <summary>
		/// Liquid.
		/// </summary>
		Liquid,
		/// <summary>
		/// Gas.
		/// </summary>
		Gas,
		/// <summary>
		/// Gas chromatograph (same value as Gas).
		/// </summary>
		GC = Gas,
		/// <summary>
		/// Liquid chromatograph (same value as Liquid).
		/// </summary>
		LC = Liquid
	};

	/// <summary>
	/// Handshake signal.
	/// </summary>
	public enum eHandShakeSignal
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// High to low.
		/// </summary>
		H_L,
		/// <summary>
		/// Low to high.
		/// </summary>
		L_H
	};

	/// <summary>
	/// What happens on an error.
	/// </summary>
	public enum eErrorHandleMode
	{
		/// <summary>
		/// Skip the missing vial.
		/// </summary>
		Skip_Missing_Vial,
		/// <summary>
		/// Stop.
		/// </summary>
		Stop,
		/// <summary>
		/// The robot pauses on an error and waits for the user.
		/// </summary>
		AlwaysPause,
		/// <summary>
		/// Same value as AlwaysPause: the error needs a task of the user.
		/// </summary>
		RequireUserTask = AlwaysPause,
		/// <summary>
		/// Same value as AlwaysPause: the error is shown to the user.
		/// </summary>
		ShowMessageToUser = AlwaysPause,
		/// <summary>
		/// Same value as Stop: the run stops and the error is returned to the caller.
		/// </summary>
		ReturnError = Stop
	};

	/// <summary>
	/// Injector types; values count from 0 in the order listed.
	/// </summary>
	public enum eInjectorType
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// SSL.
		/// </summary>
		SSL,
		/// <summary>
		/// SSL_Merlin.
		/// </summary>
		SSL_Merlin,
		/// <summary>
		/// OC.
		/// </summary>
		OC,
		/// <summary>
		/// OC_LV.
		/// </summary>
		OC_LV,
		/// <summary>
		/// PTV.
		/// </summary>
		PTV,
		/// <summary>
		/// PTV_Merlin.
		/// </summary>
		PTV_Merlin,
		/// <summary>
		/// PTV_LV.
		/// </summary>
		PTV_LV,
		/// <summary>
		/// PTV_LV_Merlin.
		/// </summary>
		PTV_LV_Merlin,
		/// <summary>
		/// PKD.
		/// </summary>
		PKD,
		/// <summary>
		/// PPKD.
		/// </summary>
		PPKD,
		/// <summary>
		/// Front.
		/// </summary>
		Front,
		/// <summary>
		/// Back.
		/// </summary>
		Back,
		/// <summary>
		/// Front2.
		/// </summary>
		Front2,
		/// <summary>
		/// Back2.
		/// </summary>
		Back2,
		/// <summary>
		/// Other.
		/// </summary>
		Other,
		/// <summary>
		/// Present.
		/// </summary>
		Present,
		/// <summary>
		/// Conditioning.
		/// </summary>
		Conditioning,
		/// <summary>
		/// Arrow.
		/// </summary>
		Arrow,
		/// <summary>
		/// ArrowConditioning.
		/// </summary>
		ArrowConditioning,
		/// <summary>
		/// LC.
		/// </summary>
		LC,
		/// <summary>
		/// Same value as LC: an LC injector.
		/// </summary>
		LiquidInjector = LC,
		/// <summary>
		/// Same value as None: no injector.
		/// </summary>
		NullInjector = None
	};

	/// <summary>
	/// This adds None at 0, so the shared names are numbered one higher than in eWashStationType;
	/// for example, Standard is 1 here and 0 there.
	/// </summary>
	public enum eModuleWashStationType
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// Standard.
		/// </summary>
		Standard,
		/// <summary>
		/// Large volume.
		/// </summary>
		Large_Volume,
		/// <summary>
		/// Fast wash.
		/// </summary>
		Fast_Wash,
		/// <summary>
		/// HF fast wash.
		/// </summary>
		HF_Fast_Wash,
		/// <summary>
		/// LCMS wash.
		/// </summary>
		LcMs_Wash,
		/// <summary>
		/// LCMS80 wash.
		/// </summary>
		LcMs80_Wash,
		/// <summary>
		/// Active wash cup.
		/// </summary>
		Active_Wash_Cup,
		/// <summary>
		/// Weak solvent wash station; no robot module is reported as this type.
		/// </summary>
		Weak,
		/// <summary>
		/// Same value as Large_Volume.
		/// </summary>
		LargeVolume = Large_Volume,
		/// <summary>
		/// Same value as Fast_Wash.
		/// </summary>
		Fast = Fast_Wash,
		/// <summary>
		/// Same value as HF_Fast_Wash.
		/// </summary>
		HFFast = HF_Fast_Wash,
		/// <summary>
		/// Same value as LcMs_Wash.
		/// </summary>
		LcMs = LcMs_Wash,
		/// <summary>
		/// Same value as LcMs80_Wash.
		/// </summary>
		LcMs80 = LcMs80_Wash,
		/// <summary>
		/// Same value as Active_Wash_Cup.
		/// </summary>
		ActiveWashCup = Active_Wash_Cup
	};

	/// <summary>
	/// Water removal station.
	/// </summary>
	public enum eModuleWaterRemovalStationType
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// Waste vial.
		/// </summary>
		WasteVial,
		/// <summary>
		/// Item position.
		/// </summary>
		ItemPosition
	};

	/// <summary>
	/// Working modes; Unknown is the last entry, not 0.
	/// </summary>
	public enum eWorkingMode
	{
		/// <summary>
		/// GC liquids.
		/// </summary>
		GC_Liquids,
		/// <summary>
		/// GC headspace.
		/// </summary>
		GC_HeadSpace,
		/// <summary>
		/// LC.
		/// </summary>
		LC,
		/// <summary>
		/// SPME.
		/// </summary>
		SPME,
		/// <summary>
		/// SPME Arrow.
		/// </summary>
		SPMEArrow,
		/// <summary>
		/// Dilution.
		/// </summary>
		Dilution,
		/// <summary>
		/// Sequential dilution.
		/// </summary>
		Sequential_Dilution,
		/// <summary>
		/// Derivatization.
		/// </summary>
		Derivatization,
		/// <summary>
		/// Custom method.
		/// </summary>
		CustomMethod,
		/// <summary>
		/// GC liquid HS.
		/// </summary>
		GC_Liquid_HS,
		/// <summary>
		/// ITEX.
		/// </summary>
		ITEX,
		/// <summary>
		/// LCMS_P tool.
		/// </summary>
		LCMS_P_Tool,
		/// <summary>
		/// Universal syringe liquid tool.
		/// </summary>
		Universal_Syringe_Liquid_Tool,
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown,
		/// <summary>
		/// LC PAL flex license: only TAXI syringes are offered.
		/// </summary>
		LCPALFlexLicense,
		/// <summary>
		/// Same value as LCMS_P_Tool.
		/// </summary>
		LCMS_Tool = LCMS_P_Tool,
		/// <summary>
		/// Same value as LCMS_P_Tool (the cooled LCMS P-tool methods).
		/// </summary>
		ChemCool = LCMS_P_Tool,
		/// <summary>
		/// Same value as Universal_Syringe_Liquid_Tool (the EQuan methods).
		/// </summary>
		Equan = Universal_Syringe_Liquid_Tool,
		/// <summary>
		/// Same value as Universal_Syringe_Liquid_Tool (the heated liquid syringe tool).
		/// </summary>
		Heated = Universal_Syringe_Liquid_Tool,
		/// <summary>
		/// Same value as Unknown.
		/// </summary>
		Undefined = Unknown,
		/// <summary>
		/// Same value as Unknown.
		/// </summary>
		NotUsed = Unknown
	};
}
