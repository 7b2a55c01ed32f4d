/*
 * Collects per-request figures for one credential number at one event time. A caller runs
 * StartTimer, can subscribe OnDbCommandAttached so each attached database command adds one to
 * DatabaseHitCount, may add rule names to ValidatedRules, and ends with StopAndGetElapsedTime.
 */
using JaltaRen.Communication.Entities.Events;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessPerformanceStatistics
    {
        private Stopwatch _stopwatch;

        public int DatabaseHitCount { get; set; }
        public IList<string> ValidatedRules { get; set; }
        public DateTime EventDateTime { get; private set; }
        public long ElapsedMiliseconds { get; set; }
        public CredentialAuthenticationTypeEnum AuthenticationType { get; set; }
        public AccessValidationStatusTypeEnum ValidationResultEvent { get; set; }
        public decimal CredentialNumber { get; set; }

        /// <summary>
        /// Ignores sender and the event arguments, including ThreadContextId; each call adds
        /// exactly one.
        /// </summary>
        public void OnDbCommandAttached(object sender, DbCommandAttachedEventArgs e)
        {
            this.DatabaseHitCount += 1;
        }

        public AccessPerformanceStatistics(DateTime eventDateTime, decimal credentialNumber)
        {
            this.EventDateTime = eventDateTime;
            this.CredentialNumber = credentialNumber;
            this.ValidatedRules = new List<string>();
            this._stopwatch = new Stopwatch();
            // AuthenticationType stays TurnBasedAccess until a caller overwrites it.
            this.AuthenticationType = CredentialAuthenticationTypeEnum.TurnBasedAccess;
        }

        public void StartTimer()
        {
            this._stopwatch.Start();
        }
        /// <summary>
        /// A further Start/Stop pair resumes rather than resets the stopwatch, so the result sums
        /// both intervals; without StartTimer it returns 0.
        /// </summary>
        public long StopAndGetElapsedTime()
        {
            _stopwatch.Stop();
            ElapsedMiliseconds = _stopwatch.ElapsedMilliseconds;
            return ElapsedMiliseconds;
        }
    }
}
