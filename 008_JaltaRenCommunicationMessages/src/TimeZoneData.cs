/*
 * Describes a numbered time zone as ten day slots, Sunday through Saturday plus three holidays,
 * each holding up to three begin/end intervals. SetDay lets a caller fill slots by position, for
 * example in a loop over daily tables. TimeZoneDay can be built straight from a daily schedules
 * table entry by copying its three interval pairs, or left empty and filled through setters.
 */
using System;

namespace JaltaRen.Communication.Messages
{
    public class TimeZoneData : IMessageData
    {
        public int Id { get; set; }
        public TimeZoneDay Sunday { get; set; }
        public TimeZoneDay Monday { get; set; }
        public TimeZoneDay Tuesday { get; set; }
        public TimeZoneDay Wednesday { get; set; }
        public TimeZoneDay Thursday { get; set; }
        public TimeZoneDay Friday { get; set; }
        public TimeZoneDay Saturday { get; set; }
        public TimeZoneDay Holiday1 { get; set; }
        public TimeZoneDay Holiday2 { get; set; }
        public TimeZoneDay Holiday3 { get; set; }
        /// <summary>
        /// Maps dailyIndex 0–6 to Sunday–Saturday and 7–9 to Holiday1–Holiday3; for example
        /// SetDay(8, d) sets Holiday2. Any other index, such as -1 or 10, changes nothing and
        /// raises no error, and a null timeZoneDay clears that slot.
        /// </summary>
        public void SetDay(int dailyIndex, TimeZoneDay timeZoneDay)
        {
            if (dailyIndex == 0)
            {
                Sunday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 1)
            {
                Monday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 2)
            {
                Tuesday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 3)
            {
                Wednesday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 4)
            {
                Thursday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 5)
            {
                Friday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 6)
            {
                Saturday = timeZoneDay;
                return;
            }
            else if (dailyIndex == 7)
            {
                Holiday1 = timeZoneDay;
                return;
            }
            else if (dailyIndex == 8)
            {
                Holiday2 = timeZoneDay;
                return;
            }
            else if (dailyIndex == 9)
            {
                Holiday3 = timeZoneDay;
                return;
            }

        }

        public bool IsSendAllConfigurations { get; set; }
    }

    public class TimeZoneDay
    {
        public TimeSpan TZ1Begin { get; set; }
        public TimeSpan TZ1End { get; set; }
        public TimeSpan TZ2Begin { get; set; }
        public TimeSpan TZ2End { get; set; }
        public TimeSpan TZ3Begin { get; set; }
        public TimeSpan TZ3End { get; set; }

        /// <summary>
        /// Copies BeginInterval1..3 and EndInterval1..3 into TZ1..TZ3 in pairs, unchanged and
        /// unchecked, so an end before its begin is kept as is; a null daily throws
        /// NullReferenceException on the first read.
        /// </summary>
        public TimeZoneDay(SendDailySchedulesTableData daily)
        {
            TimeSpan aux = daily.BeginInterval1;
            TZ1Begin = daily.BeginInterval1;
            aux = daily.EndInterval1;
            TZ1End = daily.EndInterval1;
            aux = daily.BeginInterval2;
            TZ2Begin = daily.BeginInterval2;
            aux = daily.EndInterval2;
            TZ2End = daily.EndInterval2;
            aux = daily.BeginInterval3;
            TZ3Begin = daily.BeginInterval3;
            aux = daily.EndInterval3;
            TZ3End = daily.EndInterval3;

        }

        /// <summary>
        /// Leaves all six intervals at TimeSpan.Zero.
        /// </summary>
        public TimeZoneDay()
        {
        }
    }
}
