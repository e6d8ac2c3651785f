namespace PelnoDex
{
	/// <summary>
	/// What is done with a QSO whose date lies outside QRZ.com's effective and expiration dates.
	/// </summary>
	public enum QRZ_DateIntervalOptions
	{
		Ignore,
		Note,
		Enforce,
	}

	/// <summary>
	/// Which date a QSL received or sent mark carries.
	/// </summary>
	public enum QSL_ReceivedDateOptions
	{
		QSO_Date,
		CurrentDate,
	}

	/// <summary>
	/// How the target log is treated before the sources are merged into it.
	/// </summary>
	public enum TargetLogMergeOptions
	{
		Merge,
		Append,
		Clear,
		Create,
	}

	/// <summary>
	/// The translations named in the translation tables' Translation column.
	/// </summary>
	public enum TranslationAction
	{
		None,
		Unknown,
		Ignore,
		Date_Time_to_DateTime,
		Date_to_DateTime,
		ADIF_LOCATION_to_DEGREES,
		ADIF_LOTW_MODE,
		ADIF_LOTW_QSL_RCVD,
		ADIF_LOTW_QSL_QSLRDATE,
		LAT_to_ADIF_LAT,
		LON_to_ADIF_LON,
		ADIF2_MODE,
		DateTime_to_Date_Time,
		DateTime_to_Date,
		HRD5_MODE,
		POWER,
		DXLAB_LAT_to_LAT,
		DXLAB_LON_to_LON,
		DXLAB_MODE,
		N1MM_LON_to_LON,
		N1MM_MODE,
		MHZ_to_HZ,
		HZ_to_MHZ,
		KHZ_to_MHZ,
		KHZ_to_HZ,
		MHZ_to_Wavelength,
		Section_to_State,
		APP_HAMRADIODELUXE,
		MultipleTargets,
		AfterName,
		After,
		Before,
		Merge,
		Update,
		Copy,
	}
}
