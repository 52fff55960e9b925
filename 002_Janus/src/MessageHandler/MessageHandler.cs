/*
 * Sends queued messages one at a time over a CommsInterface and manages the connection they travel
 * on. AddMessage queues an item and either sends it at once, when the link is OPERATIONAL and
 * idle, or starts a connect; when the link comes up, OnConnected raises the state to OPERATIONAL,
 * and SetConnectState then releases the queue. Incoming bytes build up in _inputBuffer and go
 * through the overridable OnHandleInput loop, whose results decide when SendNextMessage moves on.
 * Sent items stay in _lstRetry until their block completes, so they can be put back in the queue
 * after a dropped link. Separate timers handle reply timeouts and retries, heartbeats, deferred
 * reconnects, pacing between messages and the per-character echo used in spaced serial mode.
 * Subclasses adapt the behaviour through the protected virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Janus.Debug;
using Janus.Timer;
using Janus.Comms;

namespace Janus.MessageHandler
{
	public class MessageHandler
	{
		/// <summary>
		/// Only the OPERATIONAL state lets queued messages go out. A subclass can pass other
		/// values, such as those from FIRST_DERIVED_CONNECTION_STATE upward, through the protected
		/// SetConnectState.
		/// </summary>
		public const int NOT_CONNECTED = 0;
		public const int CREATING_CONNECTION = 1;
		public const int CONNECTED = 2;
		public const int FIRST_DERIVED_CONNECTION_STATE = 3;
		public const int OPERATIONAL = 32767;
		
		/// <summary>
		/// This is in milliseconds. A value of 0 or less disables the heartbeat timer.
		/// </summary>
		public int PING_TIME_PERIOD = 30000;

		/// <summary>
		/// This is the pause in milliseconds after a completed reply before the next send. While
		/// _delayBetweenMessagesTimer is non-null, SendNextMessage returns without sending
		/// anything.
		/// </summary>
		public int DELAY_BETWEEN_MESSAGES = 0;
		private AsyncTimer _delayBetweenMessagesTimer = null;

		private AsyncTimer _deferredConnectTimer = null;
		private const int CONNECTION_TIMEOUT = 30000;
		/// <summary>
		/// StartQueueTimer uses this when a message's Retries is -1. With 0 retries, a reply
		/// timeout leads to a reconnect.
		/// </summary>
		private const int CONNECTION_RETRY = 0;
		/// <summary>
		/// This is the reconnect delay in milliseconds, used when OnDisconnected reports a
		/// reconnectTime of 0 or less.
		/// </summary>
		private const int DEFERRED_CONNECT_TIME = 3000;

		private List<MessageItem> _lstMessages = new List<MessageItem>();
		private AsyncTimer _queueTimer = null;
		/// <summary>
		/// Holds every message sent since the last BLOCKEND or SINGLE item, so a dropped link can
		/// put a partly sent block back in the queue.
		/// </summary>
		private List<MessageItem> _lstRetry = new List<MessageItem>();
		private MessageItem _currentMessage = null;

		private AsyncTimer _pingTimer = null;

		private bool _hasserialecho = false;
		private bool _characterSpacing = false;

		private const int ECHO_CHAR_CONNECTION_TIMEOUT = 5000;
		private AsyncTimer _echoTimer;
		private char _spacedChar;
		private string _spacedData;
		private int _spacedTimeout;
		private int _spacedRetry;
		private const int SPACING_CHAR_CONNECTION_RETRY = 1;

        public delegate void ConnectStateChangedEventHandler(int newState, int oldState);

		public event ConnectStateChangedEventHandler onConnectStateChanged;

		private Printer _debug;

		public string DebugSystem { get {return _debug.Name;} }

		protected bool CommsOpen { get { return _commsOpen; } }
		protected int ConnectState { get { return _connectState; } }

		private CommsInterface _comms = null;

		private bool _commsOpen = false;
		private int _connectState = NOT_CONNECTED;
		
		/// <summary>
		/// Connect resets this buffer to "" before each new connection.
		/// </summary>
		private string _inputBuffer;

		public MessageHandler()
		{
			_debug = Manager.CreatePrinter(this);
			_debug.PrintLine("Created message handler");
		}
			
		public void Initialize(CommsInterface comms)
		{
			_debug.PrintLine("Initialized message handler");
			_comms = comms;

			_comms.onConnectionStatusChanged += new ConnectionStatusChangedEventHandler(OnConnectionStatusChanged);
			_comms.onReceivedFromNetwork += new ReceivedFromNetworkEventHandler(OnReceivedFromNetwork);
		}

		public void Initialize(CommsInterface comms, bool serialecho, bool characterSpacing)
		{
			Initialize(comms);
			_hasserialecho = serialecho;
			_characterSpacing = characterSpacing;
		}

		public void OpenComms()
		{
			_debug.PrintLine("openComms() " + _connectState);
			_commsOpen = true;
			if (_connectState == NOT_CONNECTED)
			{
				Connect();
			}
		}

		/// <summary>
		/// _commsOpen is cleared first, so a disconnect notification from the comms layer does not
		/// schedule a reconnect. _currentMessage is set to null before Disconnect, so Disconnect
		/// skips putting the retry items back and the queue stays empty.
		/// </summary>
		public void CloseComms()
		{
			_debug.PrintLine("closing connection");
			if (_commsOpen)
			{
				_commsOpen = false;
			
				lock (_lstMessages)
				{
					_lstMessages.Clear();
				}
				_lstRetry.Clear();
				_currentMessage = null;
				Disconnect(false);
				SetConnectState(NOT_CONNECTED);
			}
		}

		/// <summary>
		/// Disconnect(false) puts any block that was in flight back in the queue and sets
		/// NOT_CONNECTED. That state lets Connect start a fresh connection.
		/// </summary>
		public void Reconnect()
		{
			if (_commsOpen)
			{
				Disconnect(false);
				Connect();
			}
		}

		/// <summary>
		/// A non-null return replaces _inputBuffer before the normal OnHandleInput loop runs.
		/// </summary>
		protected virtual string OnHandleSpecialCaseInput(string inputBuffer, MessageItem lastSent)
		{
			return null;
		}
		
		/// <summary>
		/// The caller uses this contract: return the buffer left after one reply is consumed, or
		/// null when no complete reply is present. Set more when further parts of the reply are
		/// still to come, and set async when the data was not a reply to the last sent message.
		/// </summary>
		protected virtual string OnHandleInput(string inputBuffer, MessageItem lastSent, out bool more, out bool async)
		{
			more = false;
			async = false;
			// The whole buffer counts as one reply; an empty one has nothing more to parse.
			return (inputBuffer.Length > 0) ? "" : null;
		}

		/// <summary>
		/// A null return makes the caller retry the messages in flight whatever retryLastSent says.
		/// A non-null return becomes the new _inputBuffer.
		/// </summary>
		protected virtual string OnHandleInputOnClose(string inputBuffer, MessageItem lastSent, out bool retryLastSent)
		{
			retryLastSent = false;
			return null;
		}

		/// <summary>
		/// Setting OPERATIONAL makes SetConnectState send the first queued message when none is in
		/// flight. An override that does not call the base leaves the state at CONNECTED, so queued
		/// messages wait until OPERATIONAL is set. The ping timer starts only when PING_TIME_PERIOD
		/// is positive.
		/// </summary>
		protected virtual void OnConnected()
		{
			SetConnectState(OPERATIONAL);

			if (PING_TIME_PERIOD > 0)
			{
				_pingTimer = new AsyncTimer();
				_pingTimer.Callback = _onSendHeartbeat;
				_pingTimer.CreateTimer(PING_TIME_PERIOD);
			}
		}


		/// <summary>
		/// keepDisconnected = true stops the automatic reconnect, and reconnectTime is in
		/// milliseconds. The outputs are used only when the link drops; Disconnect calls this too
		/// but ignores them.
		/// </summary>
		protected virtual void OnDisconnected(out bool keepDisconnected, out int reconnectTime)
		{
			keepDisconnected = false;
			reconnectTime = 0;
		}

		/// <summary>
		/// The base acts as if the heartbeat were answered at once, which just starts the ping
		/// timer again. An override can send a real ping and call HeartbeatReceived when the reply
		/// arrives.
		/// </summary>
		protected virtual void OnSendHeartbeat()
		{
			HeartbeatReceived();
		}

		protected virtual void OnSendMessageNow(MessageItem msg)
		{
			SendToNetwork(msg);
		}


		/// <summary>
		/// The retry list is cleared only when the previous message ended a block. For example,
		/// sending A (BLOCKSTART), then B (BLOCKEND), then C (SINGLE) gives [A], then [A, B], then
		/// [C].
		/// </summary>
		protected void SendImmediateMessage(MessageItem msg)
		{
			_debug.PrintLine("Sending: " + msg.Message);
			if (_currentMessage != null)
			{
				if ((_currentMessage.TagBlock == BlockTagsType.BLOCKEND) ||(_currentMessage.TagBlock == BlockTagsType.SINGLE))
				{
					_lstRetry.Clear();
				}
			}
			_lstRetry.Add(msg);
			_currentMessage = msg;
			OnSendMessageNow(msg);
		}

		protected void SetConnectState(int connectState)
		{
			int prevState = _connectState;
			_connectState = connectState;
			if (onConnectStateChanged != null)
			{
				onConnectStateChanged(connectState, prevState);
			}
			// Messages queued while the link was down go out once it is operational.
			if ((connectState == OPERATIONAL) && (prevState != OPERATIONAL) && (_currentMessage == null))
			{
				SendNextMessage();
			}
		}


		/// <summary>
		/// Matching items are marked by setting Message to null instead of being removed, which
		/// keeps the list intact during the foreach; SendNextMessage skips them. A run starts at a
		/// BLOCKSTART or SINGLE item with the tag and continues up to and including its BLOCKEND or
		/// SINGLE. Any item with another tag, or one already cleared, ends the run.
		/// </summary>
		private void RemoveTaggedBlocks(string tag)
		{
			Boolean fArrayStart = false;

			lock (_lstMessages)
			{
				foreach (MessageItem i in _lstMessages)
				{
					if ((i.Message != null) && (i.Tag == tag))
					{
						fArrayStart = (fArrayStart || (i.TagBlock == BlockTagsType.BLOCKSTART) || (i.TagBlock == BlockTagsType.SINGLE));
						if (fArrayStart)
						{
							_debug.PrintLine("Queue:removeTaggedBlocks(), removing: { value=" + i.Message.ToString() +
								", blockState=" + i.TagBlock.ToString() + " }");
							i.Message = null;
						}
						fArrayStart = fArrayStart && ((i.TagBlock != BlockTagsType.BLOCKEND) && (i.TagBlock != BlockTagsType.SINGLE));
					}
					else
					{
						fArrayStart = false;
					}
				}
			}
		}

		/// <summary>
		/// A new BLOCKSTART or SINGLE item with a tag drops earlier queued blocks with the same
		/// tag. The message in flight is not in _lstMessages, so it is unaffected. If the link is
		/// not ready or a message is in flight, Connect is called, and it acts only from
		/// NOT_CONNECTED.
		/// </summary>
		public void AddMessage(MessageItem msgItm)
		{
			if ((msgItm.Tag != null) && ((msgItm.TagBlock == BlockTagsType.BLOCKSTART) || (msgItm.TagBlock == BlockTagsType.SINGLE)))
			{
				_debug.PrintLine("Adding: " + msgItm.Message.ToString() + " and removing all previous with tag: " + msgItm.Tag.ToString());
				RemoveTaggedBlocks(msgItm.Tag);
			}

			if (msgItm.TagBlock == BlockTagsType.NONE)
			{
				msgItm.TagBlock = BlockTagsType.SINGLE;
			}

			lock (_lstMessages)
			{
				_lstMessages.Add(msgItm);
			}
			_debug.PrintLine("Message Added to queue: " + msgItm.Tag);
			_debug.PrintLine("_connectState  " + _connectState + "   _commsOpen " + _commsOpen);
			if ((_connectState == OPERATIONAL) && (_currentMessage == null))
			{
				SendNextMessage();
			}
			else
			{
				if (_commsOpen)
				{
					Connect();
				}
			}
		}

		/// <summary>
		/// The current message and the input buffer are reset so that nothing from an earlier
		/// connection is parsed or answered on the new one.
		/// </summary>
		private void Connect()
		{
			_debug.PrintLine("Connect() " + _connectState);
			if (_connectState == NOT_CONNECTED)
			{
				_debug.PrintLine("_connect()");
				_currentMessage = null;
				_inputBuffer = "";
				SetConnectState(CREATING_CONNECTION);
				_comms.Connect();
			}
		}

		/// <summary>
		/// Retry items are put back only when OPERATIONAL with a message in flight. They go to the
		/// end of the queue, after anything already waiting, and discardRetryQueue = true drops
		/// them instead. Since this path ignores the OnDisconnected outputs and stops the
		/// deferred-connect timer, no reconnect is scheduled from here.
		/// </summary>
		private void Disconnect(bool discardRetryQueue)
		{
			_debug.PrintLine("Disconnect()");

			if (_connectState > NOT_CONNECTED)
			{
				if ((_connectState == OPERATIONAL) && (_currentMessage != null))
				{
					while (_lstRetry.Count > 0)
					{
						MessageItem msgItm = _lstRetry.First();
						_lstRetry.RemoveAt(0);
						if (!discardRetryQueue)
						{
							lock (_lstMessages)
							{
								_lstMessages.Add(msgItm);
							}
						}
					}
				}

				_comms.Disconnect();
				SetConnectState(NOT_CONNECTED);
				bool keepDisconnected;
				int reconnectTime;
				OnDisconnected(out keepDisconnected, out reconnectTime);

				StopQueueTimer();

				if (_pingTimer != null)
				{
					_pingTimer.Stop();
				}

				if (_echoTimer != null)
				{
					_echoTimer.Stop();
				}

				if (_deferredConnectTimer != null)
				{
					_deferredConnectTimer.Stop();
				}

				if (_delayBetweenMessagesTimer != null)
				{
					_delayBetweenMessagesTimer.Stop();
					_delayBetweenMessagesTimer = null;
				}
			}
		}

		/// <summary>
		/// On connect the state passes through CONNECTED before OnConnected runs. On a drop, the
		/// leftover input is offered to the close hook before any requeue or reconnect.
		/// </summary>
		private void OnConnectionStatusChanged(bool connected)
		{
			_debug.PrintLine("OnConnectionStatusChanged(" + connected + ")");

			if (connected)
			{
				SetConnectState(CONNECTED);
				OnConnected();
				if (_deferredConnectTimer != null)
				{
					_deferredConnectTimer.Stop();
				}
			}
			else
			{
				//handle last input
				MessageItem lastItem = _currentMessage;

				bool retryLast;
				string rtnStr = OnHandleInputOnClose(_inputBuffer, lastItem, out retryLast);

				if (rtnStr == null)
				{
					retryLast = true;
				}
				else
				{
					_inputBuffer = rtnStr;
				}

				// Requeuing happens only when a message was in flight. Its retry items are added
				// at the end of the queue.
				if (_currentMessage != null)
				{
					_currentMessage = null;
					if (retryLast)
					{
						while (_lstRetry.Count > 0)
						{
							MessageItem msgItm = _lstRetry.First();
							_lstRetry.RemoveAt(0);
							lock (_lstMessages)
							{
								_lstMessages.Add(msgItm);
							}
						}
					}
				}

				bool keepDisconnected;
				int reconnectTime;
				OnDisconnected(out keepDisconnected, out reconnectTime);

				// A pending delay would send the next message on the dropped link.
				if (_delayBetweenMessagesTimer != null)
				{
					_delayBetweenMessagesTimer.Stop();
					_delayBetweenMessagesTimer = null;
				}

				SetConnectState(NOT_CONNECTED);

				// With an open channel and no veto from the hook, a single timer is armed. For
				// example, a hook that returns reconnectTime 0 gives a retry after 3000 ms.
				if (_commsOpen && !keepDisconnected)
				{
					reconnectTime = (reconnectTime > 0) ? reconnectTime : DEFERRED_CONNECT_TIME;
					if (_deferredConnectTimer != null)
					{
						_deferredConnectTimer.Stop();
					}
					_deferredConnectTimer = new AsyncTimer();
					_deferredConnectTimer.Callback = DeferredConnect;
					_deferredConnectTimer.CreateTimer(reconnectTime);
				}
			}

		}

		/// <summary>
		/// Connect does nothing unless the state is still NOT_CONNECTED, so a connection made in
		/// the meantime is not disturbed.
		/// </summary>
		private void DeferredConnect(AsyncTimer from)
		{
			_debug.PrintLine("DeferredConnect timeout");
			if (_deferredConnectTimer != null)
			{
				_deferredConnectTimer.Stop();
			}
			Connect();
		}

		private void OnReceivedFromNetwork(byte[] rxData)
		{
			var lastItem = _currentMessage;
			_inputBuffer += System.Text.Encoding.UTF8.GetString(rxData, 0, rxData.Length);
			_debug.PrintLine("OnReceivedFromNetwork inputBuffer = " + _inputBuffer);

            if (!_hasserialecho)
            {

            }
            else if (_characterSpacing)
            {
                StopEchoTimer();
                SendNextSpacedChar();
            }

            string rtnStr = OnHandleSpecialCaseInput(_inputBuffer, lastItem);

            if (rtnStr != null)
            {
                _inputBuffer = rtnStr;
                _debug.PrintLine("_onReceivedFromNetwork special case, inputBuffer = " + _inputBuffer);
            }
			if (_inputBuffer.Length > 0)
			{
				MessageItem lastSentMsgItm = _currentMessage;
				bool moreComing = false;
				bool handled = false;
				var async = true;
				rtnStr = _inputBuffer;
				// The handler is called repeatedly until it returns null, so one chunk of data can
				// contain several replies. lastItem is the message in flight when the data
				// arrived.
				while (rtnStr != null)
				{
					bool more;
					bool isAsync;

					try
					{
						rtnStr = OnHandleInput(_inputBuffer, lastItem, out more, out isAsync);
						if (rtnStr == null)
						{
							_debug.PrintLine("_onReceivedFromNetwork nothing more to process (handled = " + handled +
								", moreComing = " + moreComing + ")");
						}
						else
						{
							moreComing = more;
							// handled becomes true once any reply was neither partial nor async,
							// and it then stays true for the rest of this loop.
							handled = handled || (!more && !isAsync);
							_inputBuffer = rtnStr;
							_debug.PrintLine("_onReceivedFromNetwork complete message, inputBuffer = " + _inputBuffer + " handled = " + handled + 
								" more = " + more + " async = " + isAsync);
						}
					}
					catch
					{
						// If the handler throws, the buffer is discarded and async is forced
						// false, so the queue moves on.
						_inputBuffer = "";
						rtnStr = null;
						async = false;
					}
				}

				// The queue advances after an exception, or after a complete non-async reply when
				// the message in flight did not change during parsing and the last reply was not
				// partial. With a positive DELAY_BETWEEN_MESSAGES, the next send waits for the
				// delay timer instead.
				if (!async || (handled && (_currentMessage == lastSentMsgItm) && !moreComing))
				{
					if (DELAY_BETWEEN_MESSAGES > 0)
					{
						if (_delayBetweenMessagesTimer != null)
						{
							_delayBetweenMessagesTimer.Stop();
						}
						_delayBetweenMessagesTimer = new AsyncTimer();
						_delayBetweenMessagesTimer.Callback = DelayBetweenMessagesTimeOut;
						_delayBetweenMessagesTimer.CreateTimer(DELAY_BETWEEN_MESSAGES);
					}
					else
					{
						SendNextMessage();
					}
				}
			}
		}

		/// <summary>
		/// The ping timer is stopped before the hook runs. HeartbeatReceived then arms a new one.
		/// </summary>
		private void _onSendHeartbeat(AsyncTimer firedBy)
		{
			_debug.PrintLine("_onSendHeartbeat() called");
			if (_pingTimer != null)
			{
				_pingTimer.Stop();
			}
			OnSendHeartbeat();
		}

		/// <summary>
		/// An empty queue marks the handler idle, clears the retry list and calls SendNextPoll.
		/// Otherwise items are popped until one has a non-null Message or the queue runs out. If
		/// only cleared items remained, the recursive call reaches the empty-queue branch.
		/// </summary>
		private void SendNextMessage()
		{
			if (_delayBetweenMessagesTimer != null)
			{
				_debug.PrintLine("SendNextMessage() - delaying between Messages");
				return;
			}

			_debug.PrintLine("SendNextMsg()");
			_debug.PrintLine("Number in QUEUE " + _lstMessages.Count);
			if (_lstMessages.Count == 0)
			{
				_debug.PrintLine("No more messages to send");
				_currentMessage = null;
				_lstRetry.Clear();
				SendNextPoll();
			}
			else
			{
				MessageItem msgItm = new MessageItem();
				lock (_lstMessages)
				{
					while ((msgItm.Message == null) && (_lstMessages.Count > 0))
					{
						msgItm = _lstMessages.First();
						_lstMessages.RemoveAt(0);
					}
				}
				if (msgItm.Message == null)
				{
					SendNextMessage();
				}
				else
				{
					SendImmediateMessage(msgItm);
				}
			}
		}

		// Override in subclass if this class is going to sendNextPoll.
		protected virtual void SendNextPoll()
		{

		}


		/// <summary>
		/// Clearing the timer reference is what lets the SendNextMessage call below send, rather
		/// than return early.
		/// </summary>
		private void DelayBetweenMessagesTimeOut(AsyncTimer firedBy)
		{
			_debug.PrintLine("_delayBetweenMessagesTimeOut()");
			if (_delayBetweenMessagesTimer != null)
			{
				_delayBetweenMessagesTimer.Stop();
				_delayBetweenMessagesTimer = null;
			}
			SendNextMessage();
		}

		/// <summary>
		/// A value of -1 selects the defaults of 30000 ms and 0 retries. A timeout of 0 or less
		/// becomes 1 ms, so the timeout step runs almost at once. The retry count is written onto
		/// the message in flight and counts down there.
		/// </summary>
		private void StartQueueTimer(int timeout, int retry)
		{
			timeout = (timeout != -1) ? timeout : CONNECTION_TIMEOUT;
			retry = (retry != -1) ? retry : CONNECTION_RETRY;

			if (timeout > 0)
			{
				_debug.PrintLine("_startQueueTimer  " + timeout);
			}
			else
			{
				timeout = 1;
				_debug.PrintLine("_startQueueTimer - to pace ");
			}

			if (_currentMessage != null)
			{
				_currentMessage.Retries = retry;
				_debug.PrintLine("_startQueueTimer retry num = " + retry);
			}
			
			StopQueueTimer();
			_queueTimer = new AsyncTimer();
			_queueTimer.Callback = QueueTimeOut;
			_queueTimer.CreateTimer(timeout);
		}


		/// <summary>
		/// For example, with Retries 2: the first timeout sets it to 1 and resends, which restarts
		/// the timer with 1; the next sets 0 and resends; the third reconnects. A negative count,
		/// such as -2, skips to the next message instead of reconnecting.
		/// </summary>
		private void QueueTimeOut(AsyncTimer firedBy)
		{
			_debug.PrintLine("_queueTimeOut timer timeout  " + _currentMessage);
			if (_currentMessage != null)
			{
				if (_currentMessage.Retries > 0)
				{
					_currentMessage.Retries = _currentMessage.Retries - 1;
					_debug.PrintLine("retry (" + _currentMessage.Retries + ") " + _currentMessage);
					OnSendMessageNow(_currentMessage);
				}
				else
				{
					StopQueueTimer();
					if (_currentMessage.Retries < 0)
					{
						SendNextMessage();
					}
					else
					{	//actually reconnecting
						Reconnect();
					}
				}
			}
			else
			{
				Reconnect();
			}
		}


		private void StopQueueTimer()
		{
			if (_queueTimer != null)
			{
				_queueTimer.Stop();
						
			}
		}

		/// <summary>
		/// The echo timer waits 5000 ms for the echo of a spaced character.
		/// </summary>
		private void StartEchoTimer()
		{
			StopEchoTimer();

			_echoTimer = new AsyncTimer();
			_echoTimer.Callback = EchoTimeOut;
			_echoTimer.CreateTimer(ECHO_CHAR_CONNECTION_TIMEOUT);
		}

		/// <summary>
		/// If no echo arrives within the timeout, the same character is sent again and the timer
		/// rearmed. This repeats until an echo arrives or the link disconnects.
		/// </summary>
		private void EchoTimeOut(AsyncTimer firedBy)
		{
			StartEchoTimer();
			System.Text.Encoding encoding = System.Text.Encoding.UTF8;
			byte[] msgBytes = encoding.GetBytes(_spacedChar.ToString().ToCharArray());

			_comms.SendData(msgBytes);
		}

		private void StopEchoTimer()
		{
			if (_echoTimer != null)
			{
				_echoTimer.Stop();
			}
		}

		/// <summary>
		/// The echo timer is armed only while characters remain, so the last character is not
		/// resent. The queue timer alone covers its reply.
		/// </summary>
		private void SendNextSpacedChar()
		{
			_debug.PrintLine("_sendNextSpacedChar ");
			if (_spacedData != null && _spacedData.Length > 0)
			{
				_spacedChar = _spacedData[0];
				// The data advances by one character each step. Example: "ABCDE" sends 'A' first,
				// then 'B', 'C', 'D' and 'E', each after the echo of the one before.
				_spacedData = (_spacedData.Length > 1) ? _spacedData.Substring(1) : "";
				if (_spacedData == "")
				{
				}
				else
				{
					StartEchoTimer();
				}

				System.Text.Encoding encoding = System.Text.Encoding.UTF8;
				byte[] msgBytes = encoding.GetBytes(_spacedChar.ToString().ToCharArray());

				_comms.SendData(msgBytes);
			}
		}


		/// <summary>
		/// A byte[] is sent unchanged, and other messages are sent as UTF-8 text. In spaced mode,
		/// text goes one character at a time: the first character now, and each of the rest after
		/// the echo of the one before.
		/// </summary>
		protected void SendToNetwork(MessageItem msg)
		{
			// Spaced text sends arm the queue timer in their own branch below.
			if (!(msg.InhibitTimer || (_characterSpacing && (msg.Message.GetType() != typeof(byte[])))))
			{
				StartQueueTimer(msg.Timeout, msg.Retries);
			}

			// can only send bytes via eithernet/cypy
			// need to convert the data back to bytes
			var encoding = System.Text.Encoding.UTF8;
			if (msg.Message.GetType() == typeof(byte[]))
			{
				_comms.SendData((byte[])msg.Message);
			}
			else if (!_characterSpacing)
			{
				byte[] msgBytes = encoding.GetBytes(msg.Message.ToString().ToCharArray());

				_comms.SendData(msgBytes);
			}
			else
			{
				// This branch arms the queue timer even when InhibitTimer is set, and one timer
				// covers the whole spaced message.
				StartQueueTimer(msg.Timeout, msg.Retries);
				StartEchoTimer();

				_spacedChar = msg.Message.ToString()[0];
				byte[] msgBytes = encoding.GetBytes(_spacedChar.ToString().ToCharArray());
				_comms.SendData(msgBytes);

				string msgText = msg.Message.ToString();
				_spacedData = (msgText.Length > 1) ? msgText.Substring(1) : "";
				_spacedTimeout = msg.Timeout;
				_spacedRetry = msg.Retries;
			}
		}


		/// <summary>
		/// Restarts the ping period from now, so the next heartbeat comes one full PING_TIME_PERIOD
		/// after this one.
		/// </summary>
		protected void HeartbeatReceived()
		{
			_debug.PrintLine("heartbeatReceived");
			if (_pingTimer != null)
			{
				_pingTimer.Stop();
			}
			if (PING_TIME_PERIOD > 0)
			{
				_pingTimer = new AsyncTimer();
				_pingTimer.Callback = _onSendHeartbeat;
				_pingTimer.CreateTimer(PING_TIME_PERIOD);
			}
		}

		/// <summary>
		/// Stopping the timer prevents a resend or reconnect for the current message. It does not
		/// move the queue forward by itself.
		/// </summary>
		protected void NetworkResponseReceived()
		{
			StopQueueTimer();
		}
	}
}
