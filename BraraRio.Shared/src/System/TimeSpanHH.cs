/*
 * Wraps a TimeSpan in a class that formats durations as total hours instead of days plus hours,
 * with the layout chosen through the StringFormat enum. Constructors, the From* factories, Parse
 * and the arithmetic operators all reduce their input to a tick count stored in the private _span,
 * and comparisons and equality also work on ticks. ToString(StringFormat) sends clock-like formats
 * through Stunden and decimal-hour formats through DoubleKorrektur. The parameterless ToString
 * uses a static default format shared by every instance, and changing that default raises the
 * static DefaultChanged event.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace System
{
	public partial class TimeSpanHH : IComparable, IComparable<TimeSpan>, IEquatable<TimeSpan>, IFormattable
	{
		/// <summary>
		/// Shared by all instances, so changing it alters what the parameterless ToString returns
		/// everywhere. Assigning the value it already holds does nothing and raises no event.
		/// </summary>
		[DefaultValue(typeof(StringFormat), "H_mm")]
		public static TimeSpanHH.StringFormat DefaultToStringFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpanHH._defaultToStringFormat;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != TimeSpanHH._defaultToStringFormat)
				{
					// The new value is stored before handlers run, so a handler that reads
					// DefaultToStringFormat sees the new value.
					TimeSpanHH._defaultToStringFormat = value;
					// With no subscribers the event field is null, so the call is skipped.
					if (TimeSpanHH.DefaultChanged != null)
					{
						TimeSpanHH.DefaultChanged();
					}
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(TimeSpanHH.StringFormat format)
		{
			// Picks the layout by comparing format against each member in turn. Clock layouts pass
			// an hour number format to Stunden: "00" pads to two digits, "0" does not pad, "#,#00"
			// groups and pads, "#,0" groups only. Example: 1 day 2:03:04.5 with H_mm_ss_b gives
			// "26:03:04.5". A value matching no member falls through to TimeSpan's own ToString.
			string result;
			if (format == TimeSpanHH.StringFormat.HH_mm_ss_bbb)
			{
				// The hours are the total hours, days included: 1 day 1 hour renders as "25:00:00.000".
				result = this.Stunden("00", "\\:mm\\:ss\\.fff");
			}
			else
			{
				if (format == TimeSpanHH.StringFormat.HH_mm_ss_bb)
				{
					result = this.Stunden("00", "\\:mm\\:ss\\.ff");
				}
				else
				{
					if (format == TimeSpanHH.StringFormat.HH_mm_ss_b)
					{
						result = this.Stunden("00", "\\:mm\\:ss\\.f");
					}
					else
					{
						if (format == TimeSpanHH.StringFormat.HH_mm_ss)
						{
							result = this.Stunden("00", "\\:mm\\:ss");
						}
						else
						{
							// Same result as Stunden("00", "\\:mm"), because TimeTrim makes
							// exactly that call.
							if (format == TimeSpanHH.StringFormat.HH_mm)
							{
								result = this.TimeTrim();
							}
							else
							{
								if (format == TimeSpanHH.StringFormat.H_mm_ss_bbb)
								{
									result = this.Stunden("0", "\\:mm\\:ss\\.fff");
								}
								else
								{
									if (format == TimeSpanHH.StringFormat.H_mm_ss_bb)
									{
										result = this.Stunden("0", "\\:mm\\:ss\\.ff");
									}
									else
									{
										if (format == TimeSpanHH.StringFormat.H_mm_ss_b)
										{
											result = this.Stunden("0", "\\:mm\\:ss\\.f");
										}
										else
										{
											if (format == TimeSpanHH.StringFormat.H_mm_ss)
											{
												result = this.Stunden("0", "\\:mm\\:ss");
											}
											else
											{
												if (format == TimeSpanHH.StringFormat.H_mm)
												{
													result = this.Stunden("0", "\\:mm");
												}
												else
												{
													// Hour grouping follows the current culture. In
													// en-US, 1234 h 5 min gives "1,234:05", and 5 h 5
													// min still pads to "05:05".
													if (format == TimeSpanHH.StringFormat.HH_mm_ss_bbb_Gruppiert)
													{
														result = this.Stunden("#,#00", "\\:mm\\:ss\\.fff");
													}
													else
													{
														if (format == TimeSpanHH.StringFormat.HH_mm_ss_bb_Gruppiert)
														{
															result = this.Stunden("#,#00", "\\:mm\\:ss\\.ff");
														}
														else
														{
															if (format == TimeSpanHH.StringFormat.HH_mm_ss_b_Gruppiert)
															{
																result = this.Stunden("#,#00", "\\:mm\\:ss\\.f");
															}
															else
															{
																if (format == TimeSpanHH.StringFormat.HH_mm_ss_Gruppiert)
																{
																	result = this.Stunden("#,#00", "\\:mm\\:ss");
																}
																else
																{
																	if (format == TimeSpanHH.StringFormat.HH_mm_Gruppiert)
																	{
																		result = this.Stunden("#,#00", "\\:mm");
																	}
																	else
																	{
																		// Grouped without padding, so 5 h 5 min gives "5:05"
																		// and 1234 h gives "1,234:05" in en-US.
																		if (format == TimeSpanHH.StringFormat.H_mm_ss_bbb_Gruppiert)
																		{
																			result = this.Stunden("#,0", "\\:mm\\:ss\\.fff");
																		}
																		else
																		{
																			if (format == TimeSpanHH.StringFormat.H_mm_ss_bb_Gruppiert)
																			{
																				result = this.Stunden("#,0", "\\:mm\\:ss\\.ff");
																			}
																			else
																			{
																				if (format == TimeSpanHH.StringFormat.H_mm_ss_b_Gruppiert)
																				{
																					result = this.Stunden("#,0", "\\:mm\\:ss\\.f");
																				}
																				else
																				{
																					if (format == TimeSpanHH.StringFormat.H_mm_ss_Gruppiert)
																					{
																						result = this.Stunden("#,0", "\\:mm\\:ss");
																					}
																					else
																					{
																						if (format == TimeSpanHH.StringFormat.H_mm_Gruppiert)
																						{
																							result = this.Stunden("#,0", "\\:mm");
																						}
																						else
																						{
																							if (format == TimeSpanHH.StringFormat.Minutes2)
																							{
																								// Adds up days, hours, minutes and seconds in
																								// minutes. Milliseconds are ignored. Example:
																								// 1 h 30 min 30 s gives 90.5.
																								double value = ((double)this._span.Days * 1440 + (double)this._span.Hours * 60 + (double)this._span.Minutes + (double)this._span.Seconds * 0.0166666666666667);
																								// Uses the invariant culture so the separator is
																								// always '.', which makes the split reliable. Only
																								// the part before the point is kept, so 90.5
																								// shows as "90" (and zero as "0").
																								string[] array9 = TimeSpanHH.DoubleKorrektur(value).ToString("0.###", NumberFormatInfo.InvariantInfo).Split(new char[]{'.'});
																								// Element 0 is the whole-minute part. A value with
																								// no fraction, such as 90, has no point, so the
																								// array holds just "90".
																								result = array9[0];
																							}
																							else
																							{
																								// The Industrie formats print TotalHours, which
																								// includes days and fractions, in the current
																								// culture. DoubleKorrektur first zeroes tiny values
																								// and strips binary noise. Example: 2 h 20 min is
																								// 2.3333333 h, which gives "2" with no decimals and
																								// "2.33" with two. In a German culture, 1 h 30 min
																								// with two decimals gives "1,50".
																								if (format == TimeSpanHH.StringFormat.Industrie_OhneNachkomma)
																								{
																									result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("0");
																								}
																								else
																								{
																									if (format == TimeSpanHH.StringFormat.Industrie_OhneNachkomma_Gruppiert)
																									{
																										result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("#,0");
																									}
																									else
																									{
																										if (format == TimeSpanHH.StringFormat.Industrie_1_Nachkomma)
																										{
																											result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("0.0");
																										}
																										else
																										{
																											if (format == TimeSpanHH.StringFormat.Industrie_1_Nachkomma_Gruppiert)
																											{
																												result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("#,0.0");
																											}
																											else
																											{
																												if (format == TimeSpanHH.StringFormat.Industrie_2_Nachkomma)
																												{
																													result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("0.00");
																												}
																												else
																												{
																													if (format == TimeSpanHH.StringFormat.Industrie_2_Nachkomma_Gruppiert)
																													{
																														result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("#,0.00");
																													}
																													else
																													{
																														if (format == TimeSpanHH.StringFormat.Industrie_3_Nachkomma)
																														{
																															result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("0.000");
																														}
																														else
																														{
																															if (format == TimeSpanHH.StringFormat.Industrie_3_Nachkomma_Gruppiert)
																															{
																																result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("#,0.000");
																															}
																															else
																															{
																																if (format == TimeSpanHH.StringFormat.Industrie_4_Nachkomma)
																																{
																																	result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("0.0000");
																																}
																																else
																																{
																																	if (format == TimeSpanHH.StringFormat.Industrie_4_Nachkomma_Gruppiert)
																																	{
																																		result = (TimeSpanHH.DoubleKorrektur(this._span.TotalHours)).ToString("#,0.0000");
																																	}
																																	else
																																	{
																																		// TimeSpan's default format keeps days separate,
																																		// e.g. "1.02:03:04".
																																		result = this._span.ToString();
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public DateTime ToDate()
		{
			// Only the hour, minute, second and millisecond components go onto a fixed 1 January
			// 2000, so whole days are dropped: 1 day 2:30 becomes 02:30 on that date. A negative
			// span has negative components, which the DateTime constructor rejects with
			// ArgumentOutOfRangeException.
			return new DateTime(2000, 1, 1, this._span.Hours, this._span.Minutes, this._span.Seconds, this._span.Milliseconds);
		}

		/// <summary>
		/// Formats the span as total hours padded to two digits plus two-digit minutes ("06:45",
		/// "30:45").
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		public string TimeTrim()
		{
			return this.Stunden("00", "\\:mm");
		}

		/// <summary>
		/// Ganze Stunden (Tage eingerechnet) im Zahlenformat stundenFormat, danach der Rest der Dauer im
		/// TimeSpan-Format rest; eine negative Dauer beginnt mit "-".
		/// </summary>
		private string Stunden(string stundenFormat, string rest)
		{
			// TimeSpan custom formats never print a sign, so both the hour division and the
			// minutes-and-rest part use the absolute value, and the sign is added once in front.
			// TimeSpan.MinValue has no positive counterpart, and Duration throws OverflowException
			// for it.
			TimeSpan abs = this._span.Duration();
			// Integer division truncates to whole hours. Example: minus 1 day 2 h 30 min has 26.5
			// h of absolute value, so this gives "-" + "26" + ":30" when rest is "\\:mm".
			return (this._span.Ticks < 0 ? "-" : "") + (abs.Ticks / TimeSpan.TicksPerHour).ToString(stundenFormat) + abs.ToString(rest);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TimeTrim2()
		{
			// The TimeSpan "hh" component is only the 0–23 hour, not the total hours, and the
			// minutes are replaced with ":00". Example: 1 day 2 h 45 min gives "02:00".
			return this.ToString("hh\\:mm").Substring(0, 2) + ":00";
		}

        /// <summary>
        /// Values within 4.85E-06 hours (about 17 ms) of zero become 0. Other values are rounded to 7
        /// decimals to remove binary noise, e.g. 1.99999999997 becomes 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double DoubleKorrektur(double value)
		{
			double result;
			// The threshold applies to whatever unit the caller passes. Minutes2 passes minutes,
			// and the Industrie formats pass hours.
			if (Math.Abs(value) <= 4.85E-06)
			{
				result = 0.0;
			}
			else
			{
				// Seven decimals is finer than any of the formats here print (at most four
				// decimals), so only the noise is lost.
				result = Math.Round(value, 7);
			}
			return result;
		}

        /// <summary>
        /// _span keeps its default value, a zero duration. The static Zero is built this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH(long ticks)
		{
			this._span = new TimeSpan(ticks);
		}

        /// <summary>
        /// Liest die Dauer wie Parse; ungültiger Text wirft FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH(string timeString)
			: this(TimeSpanHH.Parse(timeString).Ticks)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH(int hours, int minutes, int seconds)
		{
			// TimeSpan normalizes out-of-range parts: (1, 90, 0) becomes 2:30:00. A total beyond
			// TimeSpan's range throws ArgumentOutOfRangeException.
			this._span = new TimeSpan(hours, minutes, seconds);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH(int days, int hours, int minutes, int seconds)
			: this(days, hours, minutes, seconds, 0)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH(int days, int hours, int minutes, int seconds, int milliseconds)
		{
			this._span = new TimeSpan(days, hours, minutes, seconds, milliseconds);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH Add(TimeSpan ts)
		{
			// Takes a plain TimeSpan and returns a new instance, leaving this one unchanged.
			return new TimeSpanHH(this._span.Ticks + ts.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Compare(TimeSpan t1, TimeSpan t2)
		{
			int result;
			// Orders by ticks alone and returns only -1, 0 or 1.
			if (t1.Ticks > t2.Ticks)
			{
				result = 1;
			}
			else
			{
				if (t1.Ticks < t2.Ticks)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

        /// <summary>
        /// Null sorts before every instance. Any non-null argument must be a TimeSpanHH or a boxed
        /// TimeSpan, otherwise the cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object value)
		{
			int result;
			if (value == null)
			{
				result = 1;
			}
			else
			{
				// A TimeSpanHH is unwrapped to its TimeSpan, and anything else is unboxed as a
				// TimeSpan.
				result = TimeSpanHH.Compare(this._span, value is TimeSpanHH ? ((TimeSpanHH)value)._span : (TimeSpan)value);
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(TimeSpan value)
		{
			return TimeSpanHH.Compare(this._span, value);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromDateTime(DateTime value)
		{
			// Keeps only the time of day down to whole seconds, so 14:05:30.250 on any date gives
			// 14:05:30.
			return new TimeSpanHH(value.Hour, value.Minute, value.Second);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH Duration()
		{
			TimeSpanHH result;
			// Returns a new instance even when the value is already non-negative.
			if (this.Ticks >= 0L)
			{
				result = new TimeSpanHH(this._span.Ticks);
			}
			else
			{
				result = new TimeSpanHH(-this._span.Ticks);
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object value)
		{
			bool result;
			// Equal to another TimeSpanHH or to a boxed TimeSpan with the same ticks. For null or
			// any other type the result is false.
			if (value is TimeSpanHH)
			{
				result = (this._span.Ticks == ((TimeSpanHH)value).Ticks);
			}
			else
			{
				if (value is TimeSpan)
				{
					result = (this._span.Ticks == ((TimeSpan)value).Ticks);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(TimeSpan obj)
		{
			return this._span.Ticks == obj.Ticks;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Equals(TimeSpan t1, TimeSpan t2)
		{
			return t1.Ticks == t2.Ticks;
		}

        /// <summary>
        /// The From* factories delegate to the matching TimeSpan factory, so TimeSpan's range
        /// checks and exceptions apply, then copy the ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromDays(double value)
		{
			TimeSpan timeSpan = TimeSpan.FromDays(value);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromHours(double value)
		{
			TimeSpan timeSpan = TimeSpan.FromHours(value);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromMilliseconds(double value)
		{
			TimeSpan timeSpan = TimeSpan.FromMilliseconds(value);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromMinutes(double value)
		{
			TimeSpan timeSpan = TimeSpan.FromMinutes(value);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromSeconds(double value)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(value);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH FromTicks(long value)
		{
			return new TimeSpanHH(value);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			// Uses TimeSpan's hash, so an instance and an equal TimeSpan, which Equals treats as
			// equal, also hash alike.
			return this._span.GetHashCode();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH Invert()
		{
			// Zero returns the shared Zero instance. Any other value returns a new instance with
			// the sign flipped.
			return (this.Ticks == TimeSpan.Zero.Ticks) ? TimeSpanHH.Zero : new TimeSpanHH(-this._span.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH Negate()
		{
			return this.Invert();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH Parse(string timeString)
		{
			// TimeSpan.Parse reads the text using the current culture and throws on null,
			// malformed or out-of-range text.
			TimeSpan timeSpan = TimeSpan.Parse(timeString);
			return new TimeSpanHH(timeSpan.Ticks);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpanHH Subtract(TimeSpanHH ts)
		{
			// Works on raw ticks and returns a new instance. A null argument throws when its Ticks
			// is read.
			return new TimeSpanHH(this.Ticks - ts.Ticks);
		}

		/// <summary>Called after DefaultToStringFormat has changed.</summary>
		public delegate void DefaultChangedDelegate();

		/// <summary>
		/// Static, so subscribed handlers stay referenced until they are removed.
		/// </summary>
		public static event TimeSpanHH.DefaultChangedDelegate DefaultChanged;
	
		/// <summary>
		/// This and the following Ticks* properties return the TimeSpan constants unchanged.
		/// </summary>
		public static long TicksPerDay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpan.TicksPerDay;
			}
		}


		public static long TicksPerHour
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpan.TicksPerHour;
			}
		}


		public static long TicksPerMillisecond
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpan.TicksPerMillisecond;
			}
		}


		public static long TicksPerMinute
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpan.TicksPerMinute;
			}
		}


		public static long TicksPerSecond
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpan.TicksPerSecond;
			}
		}


		/// <summary>
		/// Returns the same instance on every call, created once in the static constructor, as do
		/// MinValue and Zero.
		/// </summary>
		public static TimeSpanHH MaxValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpanHH._max;
			}
		}


		public static TimeSpanHH MinValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpanHH._min;
			}
		}


		public static TimeSpanHH Zero
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TimeSpanHH._zero;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TimeSpanHH operator -(TimeSpanHH t)
		{
			// Unlike Invert, this always builds a new instance, even for zero.
			return new TimeSpanHH(-t.Ticks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TimeSpanHH operator -(TimeSpanHH t1, TimeSpanHH t2)
		{
			// Like the other binary operators except ==, this reads Ticks on both operands, so a
			// null operand throws.
			return new TimeSpanHH(t1.Ticks - t2.Ticks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(TimeSpanHH t1, TimeSpanHH t2)
		{
			// Defined through ==, so it inherits its null handling.
			return !(t1 == t2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TimeSpanHH operator +(TimeSpanHH t)
		{
			// Returns a copy rather than the same instance.
			return new TimeSpanHH(t.Ticks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TimeSpanHH operator +(TimeSpanHH t1, TimeSpanHH t2)
		{
			return new TimeSpanHH(t1.Ticks + t2.Ticks);
		}

		/// <summary>Vervielfacht die Dauer um einen ganzzahligen Faktor.</summary>
		public static TimeSpanHH operator *(TimeSpanHH t, int factor)
		{
			// Multiplies the tick count directly. Example: 90 min times 3 gives 270 min.
			return new TimeSpanHH(t.Ticks * factor);
		}

		/// <summary>Vervielfacht die Dauer; das Ergebnis wird auf ganze Ticks gerundet.</summary>
		public static TimeSpanHH operator *(TimeSpanHH t, double factor)
		{
			// Math.Round rounds halves to even: 10 ticks times 0.25 is 2.5, which gives 2 ticks,
			// and 14 ticks times 0.25 is 3.5, which gives 4.
			return new TimeSpanHH((long)Math.Round(t.Ticks * factor));
		}

		/// <summary>Teilt die Dauer ganzzahlig in Ticks; durch 0 wirft DivideByZeroException.</summary>
		public static TimeSpanHH operator /(TimeSpanHH t, int divisor)
		{
			// Integer division truncates toward zero, so 7 ticks divided by 2 gives 3.
			return new TimeSpanHH(t.Ticks / divisor);
		}

		/// <summary>Teilt die Dauer; das Ergebnis wird auf ganze Ticks gerundet.</summary>
		public static TimeSpanHH operator /(TimeSpanHH t, double divisor)
		{
			// Rounds halves to even, so 7 ticks divided by 2.0 is 3.5, which gives 4.
			return new TimeSpanHH((long)Math.Round(t.Ticks / divisor));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <(TimeSpanHH t1, TimeSpanHH t2)
		{
			// Compares by ticks, like the other ordering operators.
			return t1.Ticks < t2.Ticks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator <=(TimeSpanHH t1, TimeSpanHH t2)
		{
			return t1.Ticks <= t2.Ticks;
		}

		/// <summary>
		/// Compares by ticks, not by reference, so two separate instances with the same value are
		/// equal; null equals only null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(TimeSpanHH t1, TimeSpanHH t2)
		{
			return ReferenceEquals(t1, null) || ReferenceEquals(t2, null) ? ReferenceEquals(t1, t2) : t1.Ticks == t2.Ticks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >(TimeSpanHH t1, TimeSpanHH t2)
		{
			return t1.Ticks > t2.Ticks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator >=(TimeSpanHH t1, TimeSpanHH t2)
		{
			return t1.Ticks >= t2.Ticks;
		}

		/// <summary>
		/// Days through Seconds return TimeSpan's components, which differ from the totals. Hours
		/// stays within -23..23 and never includes days, unlike the hours that Stunden prints.
		/// </summary>
		public int Days
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Days;
			}
		}


		public int Hours
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Hours;
			}
		}


		public int Milliseconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Milliseconds;
			}
		}


		public int Minutes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Minutes;
			}
		}


		public int Seconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Seconds;
			}
		}


		/// <summary>
		/// The single value behind equality, ordering, hashing and arithmetic.
		/// </summary>
		public long Ticks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.Ticks;
			}
		}


		/// <summary>
		/// The Total* properties return fractional totals in one unit. Example: 90 min gives
		/// TotalHours 1.5.
		/// </summary>
		public double TotalDays
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.TotalDays;
			}
		}


		public double TotalHours
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.TotalHours;
			}
		}


		public double TotalMilliseconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.TotalMilliseconds;
			}
		}


		public double TotalMinutes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.TotalMinutes;
			}
		}


		public double TotalSeconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._span.TotalSeconds;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Uses the shared default, which the static constructor sets to H_mm. Example: 1 day 2
			// h 5 min gives "26:05".
			return this.ToString(DefaultToStringFormat);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format)
		{
			// Passes the format to TimeSpan unchanged, so days are not folded into hours here,
			// unlike the StringFormat overload.
			return this._span.ToString(format, CultureInfo.CurrentCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return this._span.ToString(format, formatProvider);
		}

		/// <summary>
		/// Lange Form mit Millisekunden (HH:mm:ss.fff, wie das Format "L0") bei true, sonst die
		/// kurze Form HH:mm:ss (wie "S0").
		/// </summary>
		public string ToString(bool lang)
		{
			return this.ToString(lang ? TimeSpanHH.StringFormat.HH_mm_ss_bbb : TimeSpanHH.StringFormat.HH_mm_ss);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryParse(string s, out TimeSpan result)
		{
			// Passes straight through to TimeSpan.TryParse, using the current culture.
			return TimeSpan.TryParse(s, out result);
		}

		/// <summary>
		/// Wie Parse, aber ohne Ausnahme: bei ungültigem Text oder null false und Zero.
		/// </summary>
		public static bool TryParse(string s, out TimeSpanHH result)
		{
			TimeSpan span;
			bool ok = TimeSpan.TryParse(s, out span);
			result = ok ? new TimeSpanHH(span.Ticks) : TimeSpanHH.Zero;
			return ok;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TimeSpanHH()
		{
			// Sets the defaults and builds the shared Zero, MaxValue and MinValue instances, which
			// those properties return on every call.
			TimeSpanHH._defaultToStringFormat = TimeSpanHH.StringFormat.H_mm;
			TimeSpanHH._defaultTausenderpunkt = true;
			TimeSpanHH._zero = new TimeSpanHH();
			TimeSpan maxValue = TimeSpan.MaxValue;
			TimeSpanHH._max = new TimeSpanHH(maxValue.Ticks);
			maxValue = TimeSpan.MinValue;
			TimeSpanHH._min = new TimeSpanHH(maxValue.Ticks);
		}

		private static TimeSpanHH.StringFormat _defaultToStringFormat;

		private static bool _defaultTausenderpunkt;

		/// <summary>
		/// The wrapped duration that every member of the class reads.
		/// </summary>
		private TimeSpan _span;

		private static TimeSpanHH _zero;

		private static TimeSpanHH _max;

		private static TimeSpanHH _min;

		/// <summary>
		/// Formats that ToString(StringFormat) recognizes, each labelled with a display pattern. In
		/// those labels "b" marks a fraction-of-second digit, "HH" means hours padded to two
		/// digits, "H" means unpadded hours, and "#," means grouped hours.
		/// </summary>
		public enum StringFormat
		{
			[DisplayNameField("HH:mm:ss.bbb")]
			HH_mm_ss_bbb,
			[DisplayNameField("HH:mm:ss.bb")]
			HH_mm_ss_bb,
			[DisplayNameField("HH:mm:ss.b")]
			HH_mm_ss_b,
			[DisplayNameField("HH:mm:ss")]
			HH_mm_ss,
			[DisplayNameField("HH:mm")]
			HH_mm,
			[DisplayNameField("H:mm:ss.bbb")]
			H_mm_ss_bbb,
			[DisplayNameField("H:mm:ss.bb")]
			H_mm_ss_bb,
			[DisplayNameField("H:mm:ss.b")]
			H_mm_ss_b,
			[DisplayNameField("H:mm:ss")]
			H_mm_ss,
			[DisplayNameField("H:mm")]
			H_mm,
			[DisplayNameField("#,#HH:mm:ss.bbb")]
			HH_mm_ss_bbb_Gruppiert,
			[DisplayNameField("#,#HH:mm:ss.bb")]
			HH_mm_ss_bb_Gruppiert,
			[DisplayNameField("#,#HH:mm:ss.b")]
			HH_mm_ss_b_Gruppiert,
			[DisplayNameField("#,#HH:mm:ss")]
			HH_mm_ss_Gruppiert,
			[DisplayNameField("#,#HH:mm")]
			HH_mm_Gruppiert,
			[DisplayNameField("#,##H:mm:ss.bbb")]
			H_mm_ss_bbb_Gruppiert,
			[DisplayNameField("#,##H:mm:ss.bb")]
			H_mm_ss_bb_Gruppiert,
			[DisplayNameField("#,##H:mm:ss.b")]
			H_mm_ss_b_Gruppiert,
			[DisplayNameField("#,##H:mm:ss")]
			H_mm_ss_Gruppiert,
			[DisplayNameField("#,##H:mm")]
			H_mm_Gruppiert,
			/// <summary>
			/// Whole minutes only, with days and hours converted to minutes.
			/// </summary>
			[DisplayNameField("m")]
			Minutes2,
			/// <summary>
			/// The Industrie members print total hours as a decimal number with zero to four
			/// decimals. The members ending in _Gruppiert also group thousands.
			/// </summary>
			[DisplayNameField("0")]
			Industrie_OhneNachkomma,
			[DisplayNameField("0.0")]
			Industrie_1_Nachkomma,
			[DisplayNameField("0.00")]
			Industrie_2_Nachkomma,
			[DisplayNameField("0.000")]
			Industrie_3_Nachkomma,
			[DisplayNameField("0.0000")]
			Industrie_4_Nachkomma,
			[DisplayNameField("#,##0")]
			Industrie_OhneNachkomma_Gruppiert,
			[DisplayNameField("#,##0.0")]
			Industrie_1_Nachkomma_Gruppiert,
			[DisplayNameField("#,##0.00")]
			Industrie_2_Nachkomma_Gruppiert,
			[DisplayNameField("#,##0.000")]
			Industrie_3_Nachkomma_Gruppiert,
			[DisplayNameField("#,##0.0000")]
			Industrie_4_Nachkomma_Gruppiert
		}
	}
}
