/*
 * Maps a translation-action name to its TranslationAction value through an exact, case-sensitive
 * string switch; the class holds one action behind a property, but its only constructor is
 * private, so outside code uses just the static lookup.
 */
using System;

namespace PelnoDex
{
	class TranslationActionClass
	{
		private TranslationAction m_TranslationAction;
		/// <summary>
		/// Plain get and set over the backing field with no checks.
		/// </summary>
		public TranslationAction Action { get { return m_TranslationAction; } set { m_TranslationAction = value; } }

		/// <summary>
		/// Private, so no other class can construct an instance; only code inside this class could
		/// create one.
		/// </summary>
		private TranslationActionClass() : base()
		{

		}

		/// <summary>
		/// Each case label is the enum member's own name spelled exactly, so a name like "Copy"
		/// returns TranslationAction.Copy; for any string input the method returns a matching
		/// member, None or Unknown.
		/// </summary>
		static public TranslationAction SelectTranslationAction(String theTranslationActionName)
		{
			TranslationAction result;

			// Matching is ordinal and case-sensitive, so "copy", or " Copy" with a leading space,
			// falls to the default and yields Unknown rather than Copy.
			switch (theTranslationActionName)
			{
				case ("Date_Time_to_DateTime"):
					result = TranslationAction.Date_Time_to_DateTime;
					break;
				case ("Date_to_DateTime"):
					result = TranslationAction.Date_to_DateTime;
					break;
				case ("ADIF_LOCATION_to_DEGREES"):
					result = TranslationAction.ADIF_LOCATION_to_DEGREES;
					break;
				case ("ADIF_LOTW_MODE"):
					result = TranslationAction.ADIF_LOTW_MODE;
					break;
				case ("ADIF_LOTW_QSL_RCVD"):
					result = TranslationAction.ADIF_LOTW_QSL_RCVD;
					break;
				case ("ADIF_LOTW_QSL_QSLRDATE"):
					result = TranslationAction.ADIF_LOTW_QSL_QSLRDATE;
					break;
				case ("LAT_to_ADIF_LAT"):
					result = TranslationAction.LAT_to_ADIF_LAT;
					break;
				case ("LON_to_ADIF_LON"):
					result = TranslationAction.LON_to_ADIF_LON;
					break;
				case ("ADIF2_MODE"):
					result = TranslationAction.ADIF2_MODE;
					break;
				case ("DateTime_to_Date_Time"):
					result = TranslationAction.DateTime_to_Date_Time;
					break;
				case ("DateTime_to_Date"):
					result = TranslationAction.DateTime_to_Date;
					break;
				case ("HRD5_MODE"):
					result = TranslationAction.HRD5_MODE;
					break;
				case ("POWER"):
					result = TranslationAction.POWER;
					break;
				case ("DXLAB_LAT_to_LAT"):
					result = TranslationAction.DXLAB_LAT_to_LAT;
					break;
				case ("DXLAB_LON_to_LON"):
					result = TranslationAction.DXLAB_LON_to_LON;
					break;
				case ("DXLAB_MODE"):
					result = TranslationAction.DXLAB_MODE;
					break;
				case ("N1MM_LON_to_LON"):
					result = TranslationAction.N1MM_LON_to_LON;
					break;
				case ("N1MM_MODE"):
					result = TranslationAction.N1MM_MODE;
					break;
				case ("MHZ_to_HZ"):
					result = TranslationAction.MHZ_to_HZ;
					break;
				case ("HZ_to_MHZ"):
					result = TranslationAction.HZ_to_MHZ;
					break;
				case ("KHZ_to_MHZ"):
					result = TranslationAction.KHZ_to_MHZ;
					break;
				case ("KHZ_to_HZ"):
					result = TranslationAction.KHZ_to_HZ;
					break;
				case ("MHZ_to_Wavelength"):
					result = TranslationAction.MHZ_to_Wavelength;
					break;
				case ("Section_to_State"):
					result = TranslationAction.Section_to_State;
					break;
				case ("APP_HAMRADIODELUXE"):
					result = TranslationAction.APP_HAMRADIODELUXE;
					break;
				case ("MultipleTargets"):
					result = TranslationAction.MultipleTargets;
					break;
				case ("AfterName"):
					result = TranslationAction.AfterName;
					break;
				case ("After"):
					result = TranslationAction.After;
					break;
				case ("Before"):
					result = TranslationAction.Before;
					break;
				case ("Merge"):
					result = TranslationAction.Merge;
					break;
				case ("Update"):
					result = TranslationAction.Update;
					break;
				case ("Copy"):
					result = TranslationAction.Copy;
					break;
				case ("Ignore"):
					result = TranslationAction.Ignore;
					break;
				// An empty name is treated the same as "None", so a blank entry means no action
				// instead of an unrecognized one.
				case ("None"):
				case ("") :
					result = TranslationAction.None;
					break;
				// Any other string, including null, lands here; callers see Unknown rather than an
				// exception.
				default:
					result = TranslationAction.Unknown;
					break;
			}

			return result;
		}
	}
}
