// Stand-in for the network sensor device (dtect, clarius, ipa) that PelleTec.IxtaRel drives over
// HTTP: keeps the device state, answers IxtaRel's requests on 127.0.0.1 and fires alarm actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SensorDevice;

public class Device
{
    private class Alarm
    {
        public int Id;
        public int Pid;
        public string Name;
        public string Input;
        public Dictionary<string, string> Fields;
        public string Start;
        public string Stop;
    }

    // Longer placeholders come before their prefixes (%led before %l, %tp before %t).
    private static readonly string[] Placeholders = { "led", "tp", "di1", "di2", "di3", "di4", "do1", "do2", "do3", "ai1", "u", "t", "l" };
    private static readonly string[] Sensors = { "temp", "light", "tamper", "di1", "di2", "di3", "di4", "ai1" };
    private static readonly HttpClient Http = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) };

    private readonly object _lock = new object();
    private readonly string _type;
    private readonly int _outputs;
    private readonly Dictionary<string, string> _values;
    private readonly Dictionary<string, string> _io;
    private readonly List<Alarm> _alarms = new List<Alarm>();
    private TcpListener _listener;
    private DateTime _started = DateTime.UtcNow;
    private int _nextId = 1;
    private bool _eventsEnabled = true;

    /// <summary>type is dtect, clarius or ipa; port 0 picks a free port on Start.</summary>
    public Device(string type, int port)
    {
        _outputs = type == "dtect" ? 2 : type == "clarius" ? 1 : type == "ipa" ? 3 : 0;
        if (_outputs == 0)
        {
            throw new ArgumentException("device type must be dtect, clarius or ipa");
        }
        _type = type;
        Port = port;
        Log = Console.Out;
        _values = new Dictionary<string, string>
        {
            ["temp"] = "21.5", ["light"] = "300", ["tamper"] = "0", ["ai1"] = "0", ["walk_test"] = "off",
            ["di1"] = "low", ["di2"] = "low", ["di3"] = "low", ["di4"] = "low",
            ["led_standard"] = "off", ["led_boost"] = "off", ["led_energy_save"] = "off", ["led_strobe"] = "off"
        };
        for (int n = 1; n <= _outputs; n++)
        {
            _values["do" + n] = "close";
        }
        _io = new Dictionary<string, string> { ["temperature_unit"] = "c" };
        if (type == "dtect")
        {
            _io["distance_unit"] = "m";
            _io["pir_type"] = "standard";
            _io["range"] = "10";
            _io["pulse_count"] = "2";
            _io["detection_led"] = "on";
        }
        if (type == "clarius")
        {
            _io["energy_save_power"] = "20";
            _io["standard_power"] = "50";
            _io["boost_power"] = "100";
            _io["boost_timeout"] = "5";
            _io["strobe_timeout"] = "5";
            _io["strobe_type"] = "1";
        }
    }

    /// <summary>The listening port; the actual one after Start.</summary>
    public int Port { get; private set; }

    /// <summary>Gets one line per request received (Console.Out by default, null for none).</summary>
    public TextWriter Log { get; set; }

    public void Start()
    {
        _listener = new TcpListener(IPAddress.Loopback, Port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _started = DateTime.UtcNow;
        TcpListener listener = _listener;
        Task.Run(() => AcceptLoop(listener));
    }

    public void Stop()
    {
        if (_listener != null)
        {
            _listener.Stop();
            _listener = null;
        }
    }

    /// <summary>Runs one typed command line and returns its output.</summary>
    public string RunCommand(string line)
    {
        string[] words = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 3 && words[0] == "set")
        {
            return Set(words[1], words[2]);
        }
        if (words.Length == 2 && words[0] == "fire")
        {
            return Fire(words[1], false);
        }
        if (words.Length == 3 && words[0] == "fire" && (words[2] == "start" || words[2] == "stop"))
        {
            return Fire(words[1], words[2] == "stop");
        }
        if (words.Length == 1 && words[0] == "alarms")
        {
            return ListAlarms();
        }
        return "commands:\n  set <temp|light|tamper|di1..di4|ai1|do1..do" + _outputs + "> <value>  (di high/low, do open/close, tamper 0/1)"
            + "\n  fire <alarm name> [start|stop]\n  alarms";
    }

    private void AcceptLoop(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            Task.Run(() => Serve(client));
        }
    }

    private void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                client.ReceiveTimeout = 5000;
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }

                string body = null;
                lock (_lock)
                {
                    if (request.Length >= 2 && Log != null)
                    {
                        Log.WriteLine(request[0] + " " + request[1]);
                    }
                    if (request.Length >= 2 && request[0] == "GET")
                    {
                        body = Handle(request[1]);
                    }
                }
                string status = body == null ? "404 Not Found" : "200 OK";
                byte[] data = Encoding.UTF8.GetBytes(body ?? "Not found");
                string type = data[0] == '{' || data[0] == '[' ? "application/json" : "text/plain";
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Type: " + type
                    + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                // The client went away or sent nothing.
            }
        }
    }

    // Answers one request from the state (called under _lock); null means 404.
    private string Handle(string target)
    {
        string path = target;
        Dictionary<string, string> query = new Dictionary<string, string>();
        int mark = target.IndexOf('?');
        if (mark >= 0)
        {
            path = target.Substring(0, mark);
            foreach (string pair in target.Substring(mark + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    query[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
        }
        string aid = query.GetValueOrDefault("aid");
        Alarm alarm = _alarms.Find(a => a.Id.ToString() == aid);

        if (path == "/login")
        {
            return "OK";
        }
        if (path == "/" + _type)
        {
            return StatusJson();
        }
        if (path == "/get_io_settings")
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> field in _io)
            {
                pairs.Add(Quote(field.Key) + ":" + Quote(field.Value));
            }
            return "{" + string.Join(",", pairs) + "}";
        }
        if (path == "/set_io_settings")
        {
            foreach (KeyValuePair<string, string> field in query)
            {
                _io[field.Key] = field.Value;
            }
            return "OK";
        }
        if (path == "/set_alarms_settings" && query.ContainsKey("global_enable"))
        {
            _eventsEnabled = query["global_enable"] == "true";
            return "OK";
        }
        if (path == (_type == "ipa" ? "/get_enabled_alarms" : "/get_configured_alarms"))
        {
            return AlarmsJson();
        }
        if (path == "/add_alarm")
        {
            alarm = new Alarm();
            alarm.Id = _nextId++;
            alarm.Pid = 100 + alarm.Id;
            alarm.Name = query.GetValueOrDefault("nm", "");
            alarm.Input = query.GetValueOrDefault("in", "");
            alarm.Fields = query;
            _alarms.Add(alarm);
            return "OK";
        }
        if (path == "/remove_alarm")
        {
            return _alarms.Remove(alarm) ? "OK" : "FAIL";
        }
        if (path == "/add_alarm_action")
        {
            if (alarm == null || !query.ContainsKey("ustart"))
            {
                return "FAIL";
            }
            alarm.Start = query["ustart"];
            alarm.Stop = query.GetValueOrDefault("ustop", alarm.Start);
            return "OK";
        }

        // /<type>/<group>/<item>/state/<state>
        string[] parts = path.Split('/');
        if (parts.Length != 6 || parts[1] != _type || parts[4] != "state")
        {
            return null;
        }
        string key = parts[2] + "/" + parts[3];
        string state = parts[5];
        bool onOff = state == "on" || state == "off";
        if (key == "sensor/walk_test" && _type == "dtect" && onOff)
        {
            _values["walk_test"] = state;
        }
        else if (parts[2] == "digital_outputs" && _values.ContainsKey("do" + parts[3]) && (state == "open" || state == "close"))
        {
            _values["do" + parts[3]] = state;
        }
        else if (parts[2] == "led" && _type == "clarius" && _values.ContainsKey("led_" + parts[3]) && onOff)
        {
            _values["led_" + parts[3]] = state;
        }
        else if ((key == "tampering/lid" || key == "tampering/tilt") && state == "reset")
        {
            _values["tamper"] = "0";
        }
        else
        {
            return null;
        }
        return "OK";
    }

    private string Set(string name, string value)
    {
        lock (_lock)
        {
            if (Array.IndexOf(Sensors, name) < 0 && !(name.StartsWith("do") && _values.ContainsKey(name)))
            {
                return "unknown value " + name + " (temp, light, tamper, di1..di4, ai1, do1..do" + _outputs + ")";
            }
            _values[name] = value;
            return name + " = " + value;
        }
    }

    private string Fire(string name, bool stop)
    {
        string url;
        lock (_lock)
        {
            Alarm alarm = _alarms.Find(a => a.Name == name || a.Name == "Crestron" + name);
            if (alarm == null || alarm.Start == null)
            {
                return alarm == null ? "no alarm named " + name : "alarm " + alarm.Name + " has no action";
            }
            if (!_eventsEnabled)
            {
                return "events are disabled (global_enable=false); nothing sent";
            }
            url = Expand(stop ? alarm.Stop : alarm.Start);
        }
        try
        {
            using (HttpResponseMessage reply = Http.GetAsync(url).GetAwaiter().GetResult())
            {
                return "GET " + url + " -> " + (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
        }
        catch (Exception ex)
        {
            return "GET " + url + " failed: " + ex.Message;
        }
    }

    private string ListAlarms()
    {
        lock (_lock)
        {
            StringBuilder sb = new StringBuilder("events enabled: " + (_eventsEnabled ? "yes" : "no"));
            foreach (Alarm alarm in _alarms)
            {
                sb.Append("\n  id " + alarm.Id + "  pid " + alarm.Pid + "  " + alarm.Name + "  in=" + alarm.Input
                    + "  action=" + (alarm.Start == null ? "no" : "yes"));
            }
            return _alarms.Count == 0 ? sb + "\n  no alarms" : sb.ToString();
        }
    }

    // Replaces each placeholder (%u, %t, %led, ...) in an action URL with its current value.
    private string Expand(string template)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < template.Length; i++)
        {
            string token = null;
            if (template[i] == '%')
            {
                token = Array.Find(Placeholders, p => string.CompareOrdinal(template, i + 1, p, 0, p.Length) == 0);
            }
            if (token == null)
            {
                sb.Append(template[i]);
                continue;
            }
            string key = token == "t" ? "temp" : token == "l" ? "light" : token == "tp" ? "tamper" : token;
            string value = _values.GetValueOrDefault(key, "");
            if (token == "u")
            {
                value = ((long)(DateTime.UtcNow - _started).TotalSeconds).ToString();
            }
            if (token == "led")
            {
                // The power of the LED mode that is on, 0 when none is.
                value = _values["led_boost"] == "on" ? IoNumber("boost_power") : _values["led_standard"] == "on" ? IoNumber("standard_power")
                    : _values["led_energy_save"] == "on" ? IoNumber("energy_save_power") : "0";
            }
            sb.Append(Uri.EscapeDataString(value));
            i += token.Length;
        }
        return sb.ToString();
    }

    private string StatusJson()
    {
        StringBuilder sb = new StringBuilder("{\"digital_outputs\":{");
        for (int n = 1; n <= _outputs; n++)
        {
            sb.Append((n > 1 ? "," : "") + "\"" + n + "\":{\"state\":" + Quote(_values["do" + n]) + "}");
        }
        sb.Append("}");
        if (_type == "dtect")
        {
            sb.Append(",\"sensor\":{\"walk_test\":{\"state\":" + Quote(_values["walk_test"]) + "}}");
        }
        if (_type == "clarius")
        {
            sb.Append(",\"led\":{\"standard\":{\"state\":" + Quote(_values["led_standard"]) + ",\"power\":" + IoNumber("standard_power") + "}");
            sb.Append(",\"boost\":{\"state\":" + Quote(_values["led_boost"]) + ",\"power\":" + IoNumber("boost_power")
                + ",\"timeout\":" + IoNumber("boost_timeout") + "}");
            sb.Append(",\"energy_save\":{\"state\":" + Quote(_values["led_energy_save"]) + ",\"power\":" + IoNumber("energy_save_power") + "}");
            sb.Append(",\"strobe\":{\"state\":" + Quote(_values["led_strobe"]) + ",\"timeout\":" + IoNumber("strobe_timeout") + "}}");
        }
        return sb.Append("}").ToString();
    }

    private string AlarmsJson()
    {
        List<string> items = new List<string>();
        foreach (Alarm alarm in _alarms)
        {
            // Every character of the name goes out as %XX, as IxtaRel.ParseToASCII reads it.
            StringBuilder name = new StringBuilder();
            foreach (char c in alarm.Name)
            {
                name.Append("%" + ((int)c).ToString("X2"));
            }
            items.Add("{\"id\":" + alarm.Id + ",\"pid\":" + alarm.Pid + ",\"nm\":" + Quote(name.ToString()) + ",\"in\":" + Quote(alarm.Input) + "}");
        }
        return "[" + string.Join(",", items) + "]";
    }

    // An IO setting as a whole number (0 if missing or not a number), as the status reports it.
    private string IoNumber(string key)
    {
        int number;
        return int.TryParse(_io.GetValueOrDefault(key, ""), out number) ? number.ToString() : "0";
    }

    private static string Quote(string text)
    {
        return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
