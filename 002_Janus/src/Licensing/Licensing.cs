/*
 * Decides whether a driver may run by comparing a license string with the activation identifier
 * the control system prints in reply to a console command. If the check fails, a single
 * five-minute demo period is granted instead. CheckLicense parses the console output, decodes the
 * license fields through LicenceScheme, and then compares the MAC (or the IP address when no MAC
 * is present), the licence type and a minimum version. The result is kept in fields:
 * IsValidLicense returns _isValid, which the demo timer's callback clears when the period ends.
 * StatusLicense returns the status text and prints the values that were compared.
 */
using System;
using Janus.Debug;
using Janus.Timer;
using System.Text.RegularExpressions;
using Crestron.SimplSharp;

namespace Janus.Licensing
{
    public class Licensing
    {
        private string _LicenseMAC = "";
        /// <summary>
        /// This is the status before the first CheckLicense call. Every call then replaces it with
        /// DEMO, LICENSED or UNLICENSED.
        /// </summary>
        private string _status = "UNLICENSE";
        private bool _isValid = false;
        /// <summary>
        /// The demo is granted at most once per instance. Any later failing check returns false at
        /// once.
        /// </summary>
        private bool _HasUseDemoMode = false;
        private AsyncTimer _DemoTimer = null;

        private string _crestronMAC;
        private string _LicenseType;
        private uint _LicenseVersion;

        private Printer _debug;

        public string MAC { get { return _LicenseMAC; } }
        public string DebugSystem { get { return _debug.Name; } }

        public Licensing()
        {
            _debug = Manager.CreatePrinter(this);
        }

        public bool CheckLicense(string l, string expectedLicenceType, uint expectedLicenceVersion)
        {
            string ret = "";
            _crestronMAC = "";

            //
            // Get Mac, not posible in Simpl#
            //
            CrestronConsole.SendControlSystemCommand("getCode", ref ret);
            _debug.PrintLine(ret);

            //
            // Split license
            //
            MatchCollection m = Regex.Matches(ret, "License Activation is :(.+)\r\n");
            // Only the first match is used. The capture is the text after "License Activation is
            // :" up to CRLF, trimmed and upper-cased. If nothing matches, _crestronMAC stays
            // empty, and the final comparison then rejects the license.
            foreach (Match match in m)
            {
                GroupCollection groups = match.Groups;
                _crestronMAC = groups[1].ToString().Trim().ToUpper();
                break;
            }

            // A null result means the license string could not be decoded. It is handled the same
            // way as a license that does not match.
            var fields = LicenceScheme.JANUS_STANDARD_DRIVERS.Decode(l);
            if (null == fields)
            {
                if (!_HasUseDemoMode)
                {
                    _HasUseDemoMode = true;
                    _DemoTimer = new AsyncTimer();
                    _DemoTimer.Callback = TimerCalledBack;
                    // The timer is set to 5 * 60 * 1000 = 300000 ms, which is five minutes. When
                    // it fires, TimerCalledBack sets _isValid to false.
                    _DemoTimer.Start(5 * 60 * 1000);
                    _status = "DEMO";
                    return _isValid = true;
                }
                else
                {
                    _status = "UNLICENSED";
                    return _isValid = false;
                }
            }

            var ipaddr = "";
            fields.TryGetValue((ushort)LicenceScheme.LicenceFieldEnum.JUST_IPADDRESS, out ipaddr);
            var mac = "";
            fields.TryGetValue((ushort)LicenceScheme.LicenceFieldEnum.MACADDRESS, out mac);
            var licenseType = "";
            fields.TryGetValue((ushort)LicenceScheme.LicenceFieldEnum.LICENSETYPE, out licenseType);
            var value = "";
            UInt32 licenseVersion = 0;
            // A missing version field leaves licenseVersion at 0. That passes only when
            // expectedLicenceVersion is 0.
            if (fields.TryGetValue((ushort)LicenceScheme.LicenceFieldEnum.LICENSEVERSION, out value))
            {
                licenseVersion = Convert.ToUInt16(value);
            }

            // The MAC takes priority over the IP address. If both are empty, _LicenseMAC keeps the
            // value from the previous call, which is "" for a new instance.
            if (!String.IsNullOrEmpty(mac))
            {
                _LicenseMAC = mac.ToUpper();
            }
            else if (!String.IsNullOrEmpty(ipaddr))
            {
                _LicenseMAC = ipaddr.ToUpper();
            }

            _LicenseVersion = licenseVersion;
            _LicenseType = licenseType;

            // The version is a minimum, not an exact match. For example, with
            // expectedLicenceVersion 2, a license of version 3 passes and version 1 fails.
            if (!String.IsNullOrEmpty(_crestronMAC) && 
                _LicenseMAC == _crestronMAC &&
                licenseType == expectedLicenceType &&
                licenseVersion >= expectedLicenceVersion)
            {
				// Stops a demo timer that is still running, so it cannot later clear _isValid on a
				// license that has now been confirmed.
				if (null!=_DemoTimer) _DemoTimer.Stop();
                _status = "LICENSED";
                return _isValid = true;
            }
            else
            {
                if (!_HasUseDemoMode)
                {
                    _HasUseDemoMode = true;
                    _DemoTimer = new AsyncTimer();
                    _DemoTimer.Callback = TimerCalledBack;
                    _DemoTimer.Start(5 * 60 * 1000);
                    _status = "DEMO";
                    return _isValid = true;
                }
                else
                {
                    _status = "UNLICENSED";
                    return _isValid = false;
                }
            }
        }

        /// <summary>
        /// Only the validity flag is cleared here. _status still reads DEMO after expiry.
        /// </summary>
        private void TimerCalledBack(AsyncTimer from)
        {
            _isValid = false;
        }

        public bool IsValidLicense()
        {
            return _isValid;
        }

        public string StatusLicense()
        {
            _debug.PrintLine("License mac: " + _LicenseMAC + " crestron mac: " + _crestronMAC + " licenseVersion: " + _LicenseVersion + " licenceType " + _LicenseType);
            return _status;
        }
    }
}
