/*
 * Defines method option sets as enums with no explicit values, so members count from 0 in
 * declaration order. Inserting or reordering a member shifts every later value.
 */
using System;

namespace Brimerel.TriPlusII.DataObjects
{
	public enum eConfirmationMode
	{
		Confirmation,
		Double_Pro
	};

	public enum eGCSyncMode
	{
		Anticipated,
		Standard,
		Delayed,
		None
	};

	public enum eHSGCSyncMode
	{
		Normal,
		/// <summary>
		/// Anticipated is 1 here but 0 in eGCSyncMode and eITEXGCSyncMode.
		/// </summary>
		Anticipated
	};

	public enum eITEXGCSyncMode
	{
		Anticipated,
		Standard,
		Delayed
	};

	public enum eITEXMode
	{
		Overlap
	};

	public enum eIncubationMode
	{
		Constant,
		Progressive,
		Multiple_Extraction,
		Double_Pro
	};

	public enum eInjectionDepthMode
	{
		Standard,
		Minimum,
		Custom
	};

	public enum eInjectionPort
	{
		Injector_A,
		Injector_B,
		Injector_C,
		Injector_D
	};

	public enum eInjectionType
	{
		Single,
		Double
	};

	public enum eRapidMode
	{
		Disable,
		After_Sample_Rinse,
		After_Bubble_Elimination,
		At_Injector_Port
	};

	public enum eSPMEConditioningPort
	{
		Injector_A,
		Injector_B,
		Injector_C,
		Injector_D,
		/// <summary>
		/// Injector_A to Injector_D hold 0 to 3, as in eInjectionPort. Fiber_Conditioning is 4 and
		/// None is 5.
		/// </summary>
		Fiber_Conditioning,
		None
	};

	public enum eSPMEGCSyncMode
	{
		WhenNeedleEnterInj,
		Delayed
	};

	public enum eSPMEIncubationMode
	{
		Constant,
		Progressive
	};

	public enum eSampleType
	{
		Non_Viscous,
		Viscous,
		Custom
	};

	public enum eSamplingDepthMode
	{
		Bottom,
		Half,
		Custom
	};

	public enum eSamplingDepthModeHS
	{
		Standard,
		Custom
	};

	public enum eSamplingMode
	{
		Auto,
		Custom
	};

	public enum eSolventNumber
	{
		Single,
		Multiple
	};

	public enum eSolventSeqNumber
	{
		/// <summary>
		/// None takes 0, so A is 1 here but 0 in eSolventSeqNumberSPME.
		/// </summary>
		None,
		A,
		B,
		C,
		D
	};

	public enum eSolventSeqNumberSPME
	{
		A,
		B,
		C,
		D
	};

	public enum eWashFrequency
	{
		WF_Never,
		WF_1,
		WF_5,
		WF_10,
		WF_25,
		WF_50
	};
}
