/*
 * Keeps a rolling log of up to ten timed runs and drives a panel list and a recorder playback
 * string from it. A push on the start input moves a slot counter through slots 1 to 10, stamps
 * that slot with the current time and date, then redraws every filled slot onto the matching
 * string output while counting them onto the analog output. A push on one of the ten selection
 * inputs pulses a playing flag and sends a playback string built from that slot's date and time. A
 * push on the stopped input sets the now-playing text to a fixed live label. Slot numbers in the
 * RUNS array line up one to one with the selection inputs and the list outputs.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_RUNLOG
{
    public class UserModuleClass_RUNLOG : SplusObject
    {
        private static CCriticalSection g_criticalSection = new CCriticalSection();

        /// <summary>
        /// Each constant is the index a signal is registered under in LogosSplusInitialize. The
        /// array signals take consecutive indices from their constant, so RUN_SELECTED uses digital
        /// inputs 3 to 12 and RUN_STRINGS uses string outputs 3 to 12.
        /// </summary>
        private const uint NVR_STOPPED__DigitalInput__ = 0;
        private const uint START_RUN__DigitalInput__ = 1;
        private const uint STOP_RUN__DigitalInput__ = 2;
        private const uint RUN_SELECTED__DigitalInput__ = 3;
        private const uint RUNNINGFB__DigitalOutput__ = 0;
        private const uint PLAYING_NOW__DigitalOutput__ = 1;
        private const uint DISPLAY_RUNS_COUNT__AnalogSerialOutput__ = 0;
        private const uint CURRENT_PLAYING_TXT_FB__AnalogSerialOutput__ = 1;
        private const uint NVRPLAYSTRING__AnalogSerialOutput__ = 2;
        private const uint RUN_STRINGS__AnalogSerialOutput__ = 3;
        
        Crestron.Logos.SplusObjects.DigitalInput NVR_STOPPED;
        Crestron.Logos.SplusObjects.DigitalInput START_RUN;
        Crestron.Logos.SplusObjects.DigitalInput STOP_RUN;
        InOutArray<DigitalInput> RUN_SELECTED;
        Crestron.Logos.SplusObjects.DigitalOutput RUNNINGFB;
        Crestron.Logos.SplusObjects.DigitalOutput PLAYING_NOW;
        Crestron.Logos.SplusObjects.AnalogOutput DISPLAY_RUNS_COUNT;
        Crestron.Logos.SplusObjects.StringOutput CURRENT_PLAYING_TXT_FB;
        Crestron.Logos.SplusObjects.StringOutput NVRPLAYSTRING;
        InOutArray<StringOutput> RUN_STRINGS;
        /// <summary>
        /// Holds 11 records, but only indices 1 to 10 are written or read, so slot numbers match
        /// the 1-based signal arrays and index 0 stays empty.
        /// </summary>
        RUN_HOLDER [] RUNS;                                 
        ushort RUNNING = 0;                                    
        /// <summary>
        /// Slot most recently stamped: 0 until the first run, then always 1 to 10.
        /// </summary>
        ushort RUN_COUNT = 0;                 
        /// <summary>
        /// Set from the 1-based index of the pushed selection input and used directly as the RUNS
        /// index.
        /// </summary>
        ushort CURRENT_SELECTED_RUN;                       
        CrestronString [] ZONE_NAME = new CrestronString[11];
        CrestronString CURRENT_RUNID;              
        SplusNVRAM _SplusNVRAM;
		

        /// <summary>
        /// Each start push records a new run. The shared handler pattern sets up an execution
        /// context, sends any exception to ObjectCatchHandler so it does not leave the handler, and
        /// always runs the finally step.
        /// </summary>
        object START_RUN_OnPush_0(Object __EventInfo__)

        { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;

            try
            {
    
                    
SplusExecutionContext __context__ = SplusThreadStartCode(e);
__context__.SourceCodeLine = 289;
FnStartRun (  __context__  ) ; 
                
            
        
    
        
    
        
}
catch(Exception ex) { ObjectCatchHandler(ex); }
finally { ObjectFinallyHandler(e); }
return this;
}


        object NVR_STOPPED_OnPush_1(Object __EventInfo__)

        { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;

            try
            {
    
                    
SplusExecutionContext __context__ = SplusThreadStartCode(e);
__context__.SourceCodeLine = 296;
CURRENT_PLAYING_TXT_FB  .UpdateValue ( "Live Stream"  ) ; 
                
            
        
    
        
    
        
}
catch(Exception ex) { ObjectCatchHandler(ex); }
finally { ObjectFinallyHandler(e); }
return this;
}


        object RUN_SELECTED_OnPush_2(Object __EventInfo__)

        { 
            SignalEventArgs e = (SignalEventArgs)__EventInfo__;

            try
            {
    
                    
SplusExecutionContext __context__ = SplusThreadStartCode(e);
__context__.SourceCodeLine = 302;
// Gives the 1-based position of the pushed input in RUN_SELECTED. For example, pushing the third
// selection input gives 3, which picks RUNS[3], the same slot shown on RUN_STRINGS[3].
CURRENT_SELECTED_RUN = (ushort) ( Functions.GetLastModifiedArrayIndex( e ) ) ; 
__context__.SourceCodeLine = 304;
// Pulse time is in hundredths of a second, so PLAYING_NOW goes high for 0.1 s.
Functions.Pulse ( 10, PLAYING_NOW ) ; 
__context__.SourceCodeLine = 306;
// If the chosen slot was never stamped, its date and time are empty, and the output is just the
// single separating space.
NVRPLAYSTRING  .UpdateValue ( FnBuildDVRString (  __context__ , RUNS[ CURRENT_SELECTED_RUN ] )  ) ; 
                
            
        
    
        
    
        
}
catch(Exception ex) { ObjectCatchHandler(ex); }
finally { ObjectFinallyHandler(e); }
return this;
}


        /// <summary>
        /// Rebuilds the list display. The count is zeroed first and then raised once per filled
        /// slot, so it ends equal to the number of stamped slots, from 0 to 10. Slots with an empty
        /// timestamp are skipped, and their string outputs are left as they were.
        /// </summary>
        void FnUpdateRunDisplay ( SplusExecutionContext __context__ ) 
            { 
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 156;
            DISPLAY_RUNS_COUNT  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 158;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)10;
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 160;
                // Only TIMESTAMP marks a slot as filled. Slots fill in order from 1 and are never
                // cleared, so once the counter has wrapped, all ten count.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUNS [ I ] . TIMESTAMP != "" ))  ) ) 
                    {
                    __context__.SourceCodeLine = 162;
                    DISPLAY_RUNS_COUNT  .Value = (ushort) ( (DISPLAY_RUNS_COUNT  .Value + 1) ) ; 
                    __context__.SourceCodeLine = 163;
                    // Each list line is the date, a fixed run of spaces for padding, then the
                    // time.
                    RUN_STRINGS [ I]  .UpdateValue ( "" + RUNS [ I ] . DATESTAMP  + "                                                   " + RUNS [ I ] . TIMESTAMP + "" ) ; 
                    }
                
                
                __context__.SourceCodeLine = 158;
                }
            
            
            
            }
            
        /// <summary>
        /// Copies the input into a working string and loops: Find returns the 1-based position of
        /// the first remaining match, and SetString overwrites the text in place at that position.
        /// The loop stops when Find returns 0. Because it overwrites rather than inserts, the
        /// length stays the same when the replacement is as long as the searched text, as with "/"
        /// to "-". Example: "a/b/c" finds 2 and becomes "a-b/c", then finds 4 and becomes "a-b-c",
        /// then finds 0 and is returned. The caller's string is not changed.
        /// </summary>
        private CrestronString FnReplace ( SplusExecutionContext __context__, CrestronString ORIGINALSTRING , CrestronString STRINGTOREPLACE , CrestronString REPLACEMENT ) 
            { 
            ushort FINDLOCATION = 0;
            
            CrestronString TEMP;
            TEMP  = new CrestronString( CrestronStringEncoding.eEncodingANSI, 100, this );
            
            
            __context__.SourceCodeLine = 181;
            TEMP  .UpdateValue ( ORIGINALSTRING  ) ; 
            __context__.SourceCodeLine = 183;
            FINDLOCATION = (ushort) ( Functions.Find( STRINGTOREPLACE , TEMP ) ) ; 
            __context__.SourceCodeLine = 184;
            // The position is printed to the console for tracing; it does not affect the result.
            Print( "First find:{0:d}\u000D\u000A" , (short)FINDLOCATION) ; 
            __context__.SourceCodeLine = 185;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FINDLOCATION > 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 187;
                SetString( REPLACEMENT  , (int)( FINDLOCATION) , TEMP ) ; 
                __context__.SourceCodeLine = 188;
                Print( "temp{0}\u000D\u000A" , TEMP ) ; 
                __context__.SourceCodeLine = 191;
                FINDLOCATION = (ushort) ( Functions.Find( STRINGTOREPLACE , TEMP ) ) ; 
                __context__.SourceCodeLine = 185;
                }
            
            
            __context__.SourceCodeLine = 195;
            return ( TEMP ) ; 
            
            }
            
        /// <summary>
        /// Builds the playback string as the slot's date with every "/" turned into "-", one space,
        /// then the first five characters of its time. For a time stamp like "14:05:33", the second
        /// part is "14:05". The Print calls only trace to the console.
        /// </summary>
        private CrestronString FnBuildDVRString ( SplusExecutionContext __context__, RUN_HOLDER RUN ) 
            { 
            CrestronString BUILDTEST;
            BUILDTEST  = new CrestronString( CrestronStringEncoding.eEncodingANSI, 100, this );
            
            
            __context__.SourceCodeLine = 208;
            Print( "Building DVD String-{0}" , RUN.DATESTAMP ) ; 
            __context__.SourceCodeLine = 210;
            MakeString ( BUILDTEST , "{0} {1}", FnReplace ( __context__, RUN.DATESTAMP , "/" , "-" ) , Functions.Left( RUN.TIMESTAMP , (int)( 5 ) ) ) ; 
            __context__.SourceCodeLine = 212;
            Print( "NVR String -{0}" , BUILDTEST ) ; 
            __context__.SourceCodeLine = 214;
            return ( BUILDTEST ) ; 
            
            }
            
        /// <summary>
        /// Moves RUN_COUNT around slots 1 to 10 as a ring. The first run takes it from 0 to 1, and
        /// 9 goes to 10. At 10 it wraps to 1, so the eleventh run overwrites the oldest slot. The
        /// counter must move before stamping; otherwise the new run would overwrite the previous
        /// slot. The list is redrawn afterwards so the outputs show the new stamp.
        /// </summary>
        void FnStartRun ( SplusExecutionContext __context__ ) 
            { 
            __context__.SourceCodeLine = 221;
            RUNNING = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 223;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUN_COUNT == 10 ))  ) ) 
                {
                __context__.SourceCodeLine = 225;
                RUN_COUNT = (ushort) ( 1 ) ; 
                }
            
            else 
                { 
                __context__.SourceCodeLine = 228;
                RUN_COUNT = (ushort) ( (RUN_COUNT + 1) ) ; 
                } 
            
            __context__.SourceCodeLine = 231;
            RUNS [ RUN_COUNT ] . TIMESTAMP  .UpdateValue ( Functions.Time (  ) + ""  ) ; 
            __context__.SourceCodeLine = 232;
            RUNS [ RUN_COUNT ] . DATESTAMP  .UpdateValue ( Functions.Date ( 3 ) + ""  ) ; 
            __context__.SourceCodeLine = 236;
            FnUpdateRunDisplay (  __context__ ) ; 
            
            }
            
        /// <summary>
        /// Splits a string at its first colon. Piece 1 returns the text before it, piece 2 the text
        /// after it, and any other piece returns an empty string. Example: for "12:34", COLON is 3,
        /// so piece 1 is Left(2) = "12" and piece 2 is Right(5 - 3 = 2) = "34". With no colon, Find
        /// gives 0, so piece 2 returns the whole string.
        /// </summary>
        private CrestronString FnSplitString ( SplusExecutionContext __context__, ushort PIECE , CrestronString STRINGTOSPLIT ) 
            { 
            ushort COLON = 0;
            
            
            __context__.SourceCodeLine = 242;
            COLON = (ushort) ( Functions.Find( ":" , STRINGTOSPLIT ) ) ; 
            __context__.SourceCodeLine = 244;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PIECE == 1 ))  ) ) 
                { 
                __context__.SourceCodeLine = 246;
                return ( Functions.Left( STRINGTOSPLIT , (int)( (COLON - 1) ) ) ) ; 
                } 
            
            __context__.SourceCodeLine = 249;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( PIECE == 2 ))  ) ) 
                {
                __context__.SourceCodeLine = 250;
                return ( Functions.Right( STRINGTOSPLIT , (int)( (Functions.Length( STRINGTOSPLIT ) - COLON) ) ) ) ; 
                }
            
            return ( "" ) ; 
            
            }
            
        /// <summary>
        /// Only waits for initialization to finish. All work happens in the push handlers attached
        /// in LogosSplusInitialize.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
                
                __context__.SourceCodeLine = 326;
                WaitForInitializationComplete ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            }
            
        /// <summary>
        /// Allocates the strings and run records, creates each signal and registers it under its
        /// index constant, and then attaches the push handlers. The signal arrays are filled at i+1
        /// so that element 1 is the first signal, matching the 1-based RUNS slots. All ten
        /// selection inputs share one handler, which tells them apart by the last-modified index.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
            CURRENT_RUNID  = new CrestronString( CrestronStringEncoding.eEncodingANSI, 100, this );
             
            for( uint i = 0; i < 11; i++ )
            {
                ZONE_NAME [i] = new CrestronString( CrestronStringEncoding.eEncodingANSI, 20, this );
            }
            
            // Every record is built before any handler is attached, so a push can never reach an
            // unset RUNS entry.
            RUNS  = new RUN_HOLDER[ 11 ];
            for( uint i = 0; i < 11; i++ )
            {
                RUNS [i] = new RUN_HOLDER( this, true );
                RUNS [i] .PopulateCustomAttributeList( false );
                
            }
            
            NVR_STOPPED = new Crestron.Logos.SplusObjects.DigitalInput( NVR_STOPPED__DigitalInput__, this );
            m_DigitalInputList.Add( NVR_STOPPED__DigitalInput__, NVR_STOPPED );
            
            START_RUN = new Crestron.Logos.SplusObjects.DigitalInput( START_RUN__DigitalInput__, this );
            m_DigitalInputList.Add( START_RUN__DigitalInput__, START_RUN );
            
            STOP_RUN = new Crestron.Logos.SplusObjects.DigitalInput( STOP_RUN__DigitalInput__, this );
            m_DigitalInputList.Add( STOP_RUN__DigitalInput__, STOP_RUN );
            
            RUN_SELECTED = new InOutArray<DigitalInput>( 10, this );
            for( uint i = 0; i < 10; i++ )
            {
                RUN_SELECTED[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( RUN_SELECTED__DigitalInput__ + i, RUN_SELECTED__DigitalInput__, this );
                m_DigitalInputList.Add( RUN_SELECTED__DigitalInput__ + i, RUN_SELECTED[i+1] );
            }
            
            RUNNINGFB = new Crestron.Logos.SplusObjects.DigitalOutput( RUNNINGFB__DigitalOutput__, this );
            m_DigitalOutputList.Add( RUNNINGFB__DigitalOutput__, RUNNINGFB );
            
            PLAYING_NOW = new Crestron.Logos.SplusObjects.DigitalOutput( PLAYING_NOW__DigitalOutput__, this );
            m_DigitalOutputList.Add( PLAYING_NOW__DigitalOutput__, PLAYING_NOW );
            
            DISPLAY_RUNS_COUNT = new Crestron.Logos.SplusObjects.AnalogOutput( DISPLAY_RUNS_COUNT__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( DISPLAY_RUNS_COUNT__AnalogSerialOutput__, DISPLAY_RUNS_COUNT );
            
            CURRENT_PLAYING_TXT_FB = new Crestron.Logos.SplusObjects.StringOutput( CURRENT_PLAYING_TXT_FB__AnalogSerialOutput__, this );
            m_StringOutputList.Add( CURRENT_PLAYING_TXT_FB__AnalogSerialOutput__, CURRENT_PLAYING_TXT_FB );
            
            NVRPLAYSTRING = new Crestron.Logos.SplusObjects.StringOutput( NVRPLAYSTRING__AnalogSerialOutput__, this );
            m_StringOutputList.Add( NVRPLAYSTRING__AnalogSerialOutput__, NVRPLAYSTRING );
            
            RUN_STRINGS = new InOutArray<StringOutput>( 10, this );
            for( uint i = 0; i < 10; i++ )
            {
                RUN_STRINGS[i+1] = new Crestron.Logos.SplusObjects.StringOutput( RUN_STRINGS__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( RUN_STRINGS__AnalogSerialOutput__ + i, RUN_STRINGS[i+1] );
            }
            
            
            START_RUN.OnDigitalPush.Add( new InputChangeHandlerWrapper( START_RUN_OnPush_0, false ) );
            NVR_STOPPED.OnDigitalPush.Add( new InputChangeHandlerWrapper( NVR_STOPPED_OnPush_1, false ) );
            for( uint i = 0; i < 10; i++ )
                RUN_SELECTED[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( RUN_SELECTED_OnPush_2, false ) );
                
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            // The NVRAM structure declares no fields, so nothing in this module is kept across
            // restarts.
            NVRAM = _SplusNVRAM;
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        public UserModuleClass_RUNLOG ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, as an integer truth value.
        /// </summary>
        public int IsNull(object obj) { if (obj != null) { return 0; } else { return 1; }}
        
        
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
    /// <summary>
    /// Wraps CEvent so results come back as 1 or 0 instead of bool; for example, Wait returns 1 if
    /// the event was signaled within the timeout and 0 if not.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex the same way; WaitForMutex returns 1 when the mutex was acquired and 0
    /// otherwise.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}

        /// <summary>
        /// One log slot. Both fields are 20-character ANSI strings owned by the module. A non-empty
        /// TIMESTAMP is what marks the slot as used in the list display.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class RUN_HOLDER : SplusStructureBase
        {
        
            [SplusStructAttribute(0, false, false)]
            public CrestronString  TIMESTAMP;
            [SplusStructAttribute(1, false, false)]
            public CrestronString  DATESTAMP;
            
            public RUN_HOLDER( SplusObject __caller__, bool bIsStructureVolatile ) : base (__caller__, bIsStructureVolatile)
			{ 
				TIMESTAMP  = new CrestronString( CrestronStringEncoding.eEncodingANSI, 20, Owner ); 
				DATESTAMP  = new CrestronString( CrestronStringEncoding.eEncodingANSI, 20, Owner ); 
				
			}
            
        }
}
