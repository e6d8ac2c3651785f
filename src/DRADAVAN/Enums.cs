namespace DRADAVAN
{
	/// <summary>
	/// Outcome of an application call.
	/// </summary>
	public enum AppErrorCode
	{
		APP_OK = 0,
		APP_Error_Exception,
		APP_Error_NoFilename,
		APP_Error_CallsignNotFound_QRZ,
		APP_Error_Connection_QRZ,
		APP_Error_Logon_QRZ,
		APP_Error_CallsignNotFound_DXCC,
	}

	/// <summary>
	/// Outcome of a database call.
	/// </summary>
	public enum DatabaseError
	{
		OK = 0,
		ArgumentError,
		DataError,
		DataSetError,
		DataSourceError,
		QueryError,
		UnknownError,
	}

	/// <summary>
	/// Kind of contact log, as told from its tables or its file.
	/// </summary>
	public enum LogType
	{
		UNKNOWN = 0,
		ERROR,
		ADIF,
		HRD5,
		PRIRENIA,
		N1MM,
		DXLAB,
	}

	/// <summary>
	/// ADIF export formats.
	/// </summary>
	public enum ADIF_Option
	{
		Unknown = 0,
		Native,
		HRD5,
		LOTW,
		ADIF_2,
		ADIF_3,
		ADX_3,
	}

	/// <summary>
	/// Receives the number of source records done and the rate in records per minute.
	/// </summary>
	public delegate void ProgressAndRateHandler(int theProgress, double theRate);
}
