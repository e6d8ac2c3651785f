/*
 * Carries conversion and QSL-marking options as plain public fields with defaults and no methods,
 * so callers set and read them directly; every bool starts false and both update actions start at
 * OLD.
 */
using System;
using DRADAVAN;

namespace PelnoDex
{
	class QSO_Options
	{
		public bool m_CorrectMode = false;
		public bool m_CorrectCounties = false;
		public bool m_CorrectTimeOFF = false;

		public bool m_QSL_Card = false;
		public bool m_LOTW_QSL = false;
		public bool m_MarkAsReceived = false;
		public bool m_MarkAsSent = false;
		public bool m_LOTW_Queued = false;
		public bool m_LOTW_NotSent = false;

		public UpdateAction m_QRZ_UpdateOption = UpdateAction.OLD;
		public QRZ_DateIntervalOptions m_QRZ_DateInterval_Option = QRZ_DateIntervalOptions.Note;
		public QSL_ReceivedDateOptions m_QSL_ReceivedDate_Option = QSL_ReceivedDateOptions.QSO_Date;

		public UpdateAction m_STN_UpdateOption = UpdateAction.OLD;
		public string m_StationRigOverride = "";

		public ADIF_Option m_ADIF_Option = ADIF_Option.LOTW;

		public LogType m_TargetLogType = LogType.UNKNOWN;

		public TargetLogMergeOptions m_TargetLogMergeOption = TargetLogMergeOptions.Merge;

		/// <summary>
		/// Starts at zero ticks, the same value as TimeSpan.Zero, until a caller sets it.
		/// </summary>
		public TimeSpan m_TimeTolerance = new TimeSpan(0);
	}
}
