/*
 * Keeps a rolling log of up to ten sessions. A START push opens a session in the next of slots 1
 * to 10, EVENT_TRIGGER pushes add timed lines while a zone is active, and STOP closes the session
 * after a delay. Every handler shares RUN_NUMBER, COUNT, RUN_CUM, STOP_RUN_COUNT and the SESSION
 * array, so a START has to come before any trigger is logged. RUN_SELECTED copies one slot's lines
 * to the EVENT_STRING outputs. The playback inputs turn a stored date-time stamp, through
 * FNREPLACE and Left, into NVR_PLAY_STRING. LogosSplusInitialize builds the signals and attaches
 * the handlers, and FunctionMain zeroes the counters.
 */
using System;
using System.Linq;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using UserModule_RUNLOG_V3_3;

namespace UserModule_RUNLOG_V3_3
{
    /// <summary>
    /// All handlers below read and write the same instance fields, so the slot, line and display
    /// counters have to move together. A START sets the COUNT and RUN_NUMBER that later
    /// EVENT_TRIGGER and STOP pushes rely on.
    /// </summary>
    public class UserModuleClass_RUNLOG_V3_3 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Each input join index is both the number given to its DigitalInput and the key in
        /// m_DigitalInputList. The single inputs take 0 to 5 and ZONE_ACTIVE starts at 6, so adding
        /// an input means moving every base that comes after it.
        /// </summary>
        private const uint START_RUN__DigitalInput__ = 0;
        private const uint STOP_RUN__DigitalInput__ = 1;
        private const uint RESET_RUNS_COUNT__DigitalInput__ = 2;
        private const uint NVR_STOPPED__DigitalInput__ = 3;
        private const uint EVENT_TRIGGER__DigitalInput__ = 4;
        private const uint RUN_PLAYBACK__DigitalInput__ = 5;
        private const uint ZONE_ACTIVE__DigitalInput__ = 6;
        /// <summary>
        /// Join numbers must not overlap. ZONE_ACTIVE takes 6 to 11, so this 50-wide array uses 12
        /// to 61, and EVENT_PLAYBACK_5 starts at 62 and runs to 111.
        /// </summary>
        private const uint EVENT_PLAYBACK_10__DigitalInput__ = 12;
        private const uint EVENT_PLAYBACK_5__DigitalInput__ = 62;
        /// <summary>
        /// Analog and string inputs share one index space. The four analog inputs take 0 to 3 and
        /// the EVENT_NAME string input takes 4, although it goes into m_StringInputList rather than
        /// m_AnalogInputList.
        /// </summary>
        private const uint EVENT_SELECTED__AnalogSerialInput__ = 0;
        private const uint EVENT_TYPE__AnalogSerialInput__ = 1;
        private const uint EVENT_NUMBER__AnalogSerialInput__ = 2;
        private const uint RUN_SELECTED__AnalogSerialInput__ = 3;
        private const uint EVENT_NAME__AnalogSerialInput__ = 4;
        /// <summary>
        /// Digital outputs count from 0 again, separately from the inputs, because they are keyed
        /// in their own list, m_DigitalOutputList.
        /// </summary>
        private const uint RUNNING_FB__DigitalOutput__ = 0;
        private const uint PLAYING_NOW__DigitalOutput__ = 1;
        /// <summary>
        /// Analog and string outputs also share one index space. RUNS_COUNT and EVENTS_COUNT take 0
        /// and 1, the three single string outputs take 2 to 4, and the RUN_NAME and EVENT_STRING
        /// arrays follow.
        /// </summary>
        private const uint RUNS_COUNT__AnalogSerialOutput__ = 0;
        private const uint EVENTS_COUNT__AnalogSerialOutput__ = 1;
        private const uint RUN_TEXT__AnalogSerialOutput__ = 2;
        private const uint CCTV_NOW_PLAYING__AnalogSerialOutput__ = 3;
        private const uint NVR_PLAY_STRING__AnalogSerialOutput__ = 4;
        private const uint RUN_NAME__AnalogSerialOutput__ = 5;
        /// <summary>
        /// RUN_NAME takes outputs 5 to 14, ten wide, so EVENT_STRING starts at 15 and spans 15 to
        /// 64.
        /// </summary>
        private const uint EVENT_STRING__AnalogSerialOutput__ = 15;
        
        /// <summary>
        /// These signal fields stay null until LogosSplusInitialize creates them. The same method
        /// attaches the handlers only after every signal exists.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput START_RUN;
        Crestron.Logos.SplusObjects.DigitalInput STOP_RUN;
        Crestron.Logos.SplusObjects.DigitalInput RESET_RUNS_COUNT;
        Crestron.Logos.SplusObjects.DigitalInput NVR_STOPPED;
        Crestron.Logos.SplusObjects.DigitalInput EVENT_TRIGGER;
        Crestron.Logos.SplusObjects.DigitalInput RUN_PLAYBACK;
        /// <summary>
        /// Array signals are read 1-based: ZONE_ACTIVE[1] to [6], and EVENT_PLAYBACK_10 and
        /// EVENT_PLAYBACK_5 [1] to [50]. Initialization fills only positions 1 and up and never
        /// position 0.
        /// </summary>
        InOutArray<DigitalInput> ZONE_ACTIVE;
        InOutArray<DigitalInput> EVENT_PLAYBACK_10;
        InOutArray<DigitalInput> EVENT_PLAYBACK_5;
        Crestron.Logos.SplusObjects.AnalogInput EVENT_SELECTED;
        Crestron.Logos.SplusObjects.AnalogInput EVENT_TYPE;
        Crestron.Logos.SplusObjects.AnalogInput EVENT_NUMBER;
        Crestron.Logos.SplusObjects.AnalogInput RUN_SELECTED;
        Crestron.Logos.SplusObjects.StringInput EVENT_NAME;
        Crestron.Logos.SplusObjects.DigitalOutput RUNNING_FB;
        Crestron.Logos.SplusObjects.DigitalOutput PLAYING_NOW;
        Crestron.Logos.SplusObjects.AnalogOutput RUNS_COUNT;
        Crestron.Logos.SplusObjects.AnalogOutput EVENTS_COUNT;
        Crestron.Logos.SplusObjects.StringOutput RUN_TEXT;
        Crestron.Logos.SplusObjects.StringOutput CCTV_NOW_PLAYING;
        Crestron.Logos.SplusObjects.StringOutput NVR_PLAY_STRING;
        /// <summary>
        /// RUN_NAME[n] carries the label of slot n, 1 to 10, and EVENT_STRING[n] carries line n of
        /// the selected session. A slot that a START has written never gets an Index above 45, so
        /// at most 45 of the 50 EVENT_STRING outputs are used for it.
        /// </summary>
        InOutArray<StringOutput> RUN_NAME;
        InOutArray<StringOutput> EVENT_STRING;
        /// <summary>
        /// RUN_NUMBER indexes SESSION and RUN_NAME directly, so it has to be between 1 and 10
        /// whenever a START or an EVENT_TRIGGER writes. RESET and FunctionMain set it to 0, and
        /// only a later START moves it back into that range.
        /// </summary>
        ushort RUN_NUMBER = 0;
        ushort STOP_RUN_COUNT = 0;
        /// <summary>
        /// COUNT is the index for both the TEXT and the EVENT_STAMP writes, so a line's text and
        /// its stamp always sit at the same position. START, STOP and EVENT_TRIGGER all change
        /// COUNT, and it always refers to the slot that RUN_NUMBER points at.
        /// </summary>
        ushort COUNT = 0;
        /// <summary>
        /// RUN_NUMBER is the current slot, 1 to 10, or 0 before the first start. STOP_RUN_COUNT
        /// becomes 1 after the first wrap. COUNT is the last used line of the current session.
        /// RUN_CUM is the display number, 1 to 1000.
        /// </summary>
        ushort RUN_CUM = 0;
        
        /// <summary>
        /// One RunLogState per slot. TEXT[n] and EVENT_STAMP[n] hold line n of a session, and Index
        /// holds the last line written. RUN_SELECTED uses Index as the number of lines to publish,
        /// and CLEAREVENTS uses it as the range to empty.
        /// </summary>
        RunLogState[] SESSION;
        /// <summary>
        /// LogosSplusInitialize creates this and hands it to the base NVRAM property.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Returns a new string with every match replaced and leaves ORIGINALSTRING unchanged,
        /// because all edits go into TEMP. TEMP holds at most 100 characters.
        /// </summary>
        CrestronString FNREPLACE( SplusExecutionContext __context__, CrestronString ORIGINALSTRING , CrestronString STRINGTOREPLACE , CrestronString REPLACEMENT )  
            { 
            // Holds the latest Find result. It is refreshed after every write, so it always
            // describes the current contents of TEMP.
            ushort FOUNDPOS = 0;
            
            CrestronString TEMP;
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            __context__.SourceCodeLine = 76;
            TEMP  .UpdateValue ( ORIGINALSTRING  ) ; 
            
            __context__.SourceCodeLine = 78;
            // Find returns a 1-based position, or 0 when the text is absent, which is why the loop
            // tests for a value above 0.
            FOUNDPOS = (ushort) ( Functions.Find( STRINGTOREPLACE , TEMP ) ) ; 
            __context__.SourceCodeLine = 79;
            // Each Print writes a trace line: one before the loop and one after every replacement.
            // A stamp shaped "aaaa/bb/cc hh:mm:ss" prints "First find:5" and then two "temp"
            // lines.
            Print( "First find:{0:d}\r\n", (short)FOUNDPOS ) ; 
            __context__.SourceCodeLine = 80;
            // Each pass searches TEMP again from the start, so the loop ends only once no match is
            // left. A replacement that itself contains the searched text would keep Find above 0
            // for good. An empty original gives 0 on the first find and comes back empty.
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FOUNDPOS > 0 ) )) ) 
                { 
                __context__.SourceCodeLine = 82;
                // SetString overwrites TEMP in place at FOUNDPOS rather than inserting, so the
                // replacement should be as long as the searched text. "/" and "-" are one
                // character each, so the stamp keeps its length.
                SetString( REPLACEMENT , FOUNDPOS, TEMP ) ; 
                __context__.SourceCodeLine = 83;
                Print( "temp{0}\r\n", TEMP ) ; 
                __context__.SourceCodeLine = 86;
                // With the example stamp the finds go 5, then 8, and the third search returns 0.
                // The loop ends after two writes, and the result is "aaaa-bb-cc hh:mm:ss".
                FOUNDPOS = (ushort) ( Functions.Find( STRINGTOREPLACE , TEMP ) ) ; 
                __context__.SourceCodeLine = 80;
                } 
            
            __context__.SourceCodeLine = 90;
            // Every caller keeps only the first 16 characters of the returned text, so nothing the
            // replacement does past that point reaches the play string.
            return ( TEMP ) ; 
            
            }
            
        
        /// <summary>
        /// Builds the recorder play string for a whole session from EVENT_STAMP[1], which both
        /// start branches always fill with the session-start stamp.
        /// </summary>
        CrestronString FNBUILDDVRSTRING( SplusExecutionContext __context__, RunLogState RUN )  
            { 
            CrestronString TEMPSTRING;
            TEMPSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            __context__.SourceCodeLine = 98;
            // The stamp is the ten-character date, a space and the eight-character time, 19
            // characters in all. After slashes become dashes, Left 16 keeps the date, the space
            // and hours:minutes, dropping ":ss". For example, "aaaa/bb/cc hh:mm:ss" becomes
            // "aaaa-bb-cc hh:mm".
            MakeString ( TEMPSTRING , "{0}", Functions.Left ( FNREPLACE( __context__, RUN.EVENT_STAMP [ 1 ] , "/" , "-" ) , (int)( 16 ) ) ) ; 
            __context__.SourceCodeLine = 100;
            return ( TEMPSTRING ) ; 
            
            }
            
        
        /// <summary>
        /// Builds its string from EVENT_STAMP[RUN_EVENT], the stamp of the pressed line, in the
        /// same form as FNBUILDDVRSTRING.
        /// </summary>
        CrestronString FNBUILDDVRSTRING_5( SplusExecutionContext __context__, RunLogState RUN , ushort RUN_EVENT )  
            { 
            CrestronString TEMPSTRING;
            TEMPSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            __context__.SourceCodeLine = 107;
            MakeString ( TEMPSTRING , "{0}", Functions.Left ( FNREPLACE( __context__, RUN.EVENT_STAMP [ RUN_EVENT ] , "/" , "-" ) , (int)( 16 ) ) ) ; 
            __context__.SourceCodeLine = 108;
            return ( TEMPSTRING ) ; 
            
            }
            
        
        /// <summary>
        /// Builds its string from EVENT_STAMP[RUN_EVENT], the stamp of the pressed line, in the
        /// same form as FNBUILDDVRSTRING.
        /// </summary>
        CrestronString FNBUILDDVRSTRING_10( SplusExecutionContext __context__, RunLogState RUN , ushort RUN_EVENT )  
            { 
            CrestronString TEMPSTRING;
            TEMPSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
            
            __context__.SourceCodeLine = 114;
            // The body matches FNBUILDDVRSTRING_5 exactly. The two differ only in which input
            // array calls them, so pressing the same position in either array gives the same play
            // string.
            MakeString ( TEMPSTRING , "{0}", Functions.Left ( FNREPLACE( __context__, RUN.EVENT_STAMP [ RUN_EVENT ] , "/" , "-" ) , (int)( 16 ) ) ) ; 
            __context__.SourceCodeLine = 116;
            return ( TEMPSTRING ) ; 
            
            }
            
        
        void CLEAREVENTS (  SplusExecutionContext __context__ )
            { 
            ushort EVENT = 0;
            
            
            #region FOR 
                
            __context__.SourceCodeLine = 121;
            ushort __FN_FORSTART_VAL__1 = 1;
            // The end of the range is read once, before the loop, from the Index the slot had
            // before clearing. Index 3 clears stamps 1, 2 and 3. Index 0 gives the range 1 to 0,
            // so the loop body never runs.
            ushort __FN_FOREND_VAL__1 = (ushort)( SESSION [ RUN_NUMBER ] .Index ) ; 
            int __FN_FORSTEP_VAL__1 = (int) ( 1 ) ; 
            // Because the step is positive, the generated condition keeps EVENT between the start
            // and end values, both included.
            for ( EVENT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (EVENT  >= __FN_FORSTART_VAL__1) && (EVENT  <= __FN_FOREND_VAL__1) ) : ( (EVENT  <= __FN_FORSTART_VAL__1) && (EVENT  >= __FN_FOREND_VAL__1) ) ; EVENT  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                
                    {
                    __context__.SourceCodeLine = 124;
                    SESSION [ RUN_NUMBER ] .EVENT_STAMP [ EVENT ] .UpdateValue ( ""  ) ; 
                    }
                
                __context__.SourceCodeLine = 121;
                }
                
            #endregion 
            
            __context__.SourceCodeLine = 126;
            // START reads an Index of 0 as a slot with nothing to clear, and RUN_SELECTED reads it
            // as a session with no lines.
            SESSION [ RUN_NUMBER ] .Index = (ushort) ( 0 ) ; 
            
            }
            
        /// <summary>
        /// Opens a session: raises RUNNING_FB, advances or wraps the slot, and writes the start
        /// line, the stamp, the slot name and RUN_TEXT.
        /// </summary>
        object START_RUN_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            // The try and finally make ObjectFinallyHandler run for this event even when the body
            // throws. ObjectCatchHandler receives the exception, and the handler still returns
            // this. Every handler below has the same shape.
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    CrestronString DATE;
                    DATE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
                    CrestronString TIME1;
                    TIME1  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 8, this );
                    
                    
                    __context__.SourceCodeLine = 135;
                    RUNNING_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 136;
                    COUNT = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 138;
                    // Time and date are read once and reused for the TEXT line, the stamp and both
                    // labels, so all of them show the same time even if the clock moves on while
                    // the handler runs.
                    TIME1  .UpdateValue ( Functions.Time ( )  ) ; 
                    __context__.SourceCodeLine = 140;
                    DATE  .UpdateValue ( Functions.Date ( 3 )  ) ; 
                    __context__.SourceCodeLine = 142;
                    // RUN_CUM numbers sessions for display apart from the slot and keeps counting
                    // across wraps of RUN_NUMBER.
                    RUN_CUM = (ushort) ( (RUN_CUM + 1) ) ; 
                    __context__.SourceCodeLine = 144;
                    // RUN_NUMBER walks through slots 1 to 10, so the log keeps the last ten
                    // sessions.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUN_NUMBER < 10 ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 146;
                        RUN_NUMBER = (ushort) ( (RUN_NUMBER + 1) ) ; 
                        __context__.SourceCodeLine = 148;
                        // RUNS_COUNT follows RUN_NUMBER only until the first wrap. After that
                        // STOP_RUN_COUNT is 1 and RUNS_COUNT stays at 10 until a reset.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( STOP_RUN_COUNT == 0 ) ))  ) 
                            { 
                            __context__.SourceCodeLine = 150;
                            RUNS_COUNT . Value = (ushort) ( RUN_NUMBER ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 153;
                        // A slot being reused may still hold events from an older session, so its
                        // stamps and Index are cleared before the new start line goes in. This
                        // must come after RUN_NUMBER advances, because CLEAREVENTS works on the
                        // slot RUN_NUMBER points at.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SESSION[ RUN_NUMBER ].Index != 0 ) ))  ) 
                            { 
                            __context__.SourceCodeLine = 155;
                            CLEAREVENTS (  __context__  ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 157;
                        // Brings COUNT to 1 after the reset above. The start line, the Index and
                        // the stamp below are all written at that position.
                        COUNT = (ushort) ( (COUNT + 1) ) ; 
                        __context__.SourceCodeLine = 158;
                        // A trace line only. The RUNS_COUNT it shows is the value just set, or 10
                        // once the log has wrapped.
                        Print( "RunNumber :  {0:d}  : Run Count {1:d}", (short)RUN_NUMBER, (short)RUNS_COUNT .Value) ; 
                        __context__.SourceCodeLine = 160;
                        SESSION [ RUN_NUMBER ] .TEXT [ COUNT ] .UpdateValue ( "Session Started: " + TIME1  ) ; 
                        __context__.SourceCodeLine = 161;
                        SESSION [ RUN_NUMBER ] .Index = (ushort) ( COUNT ) ; 
                        __context__.SourceCodeLine = 162;
                        SESSION [ RUN_NUMBER ] .EVENT_STAMP [ COUNT ] .UpdateValue ( DATE + " " + TIME1  ) ; 
                        // RUN_NAME is indexed by RUN_NUMBER, so its ten outputs mirror the ten
                        // slots. The label reads "Session <RUN_CUM>-      <time>".
                        __context__.SourceCodeLine = 165;
                        ((CrestronString)RUN_NAME[ RUN_NUMBER ]) .UpdateValue ( "Session "  
                            + Functions.ItoA (  (int) ( RUN_CUM ) ) + "- " + "     " + TIME1  ) ; 
                        __context__.SourceCodeLine = 168;
                        ((CrestronString)RUN_TEXT) .UpdateValue ( "Session "  
                            + Functions.ItoA (  (int) ( RUN_CUM ) ) + " Started: " + TIME1  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 171;
                        // In this branch RUN_NUMBER is already 10 or more, so the test always
                        // holds. Wrapping to 1 puts the new session over the oldest slot.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUN_NUMBER >= 10 ) ))  ) 
                            { 
                            __context__.SourceCodeLine = 173;
                            RUN_NUMBER = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 175;
                            // Every slot now holds a session, so the number of stored sessions
                            // stays at 10 from the first wrap until a RESET.
                            RUNS_COUNT . Value = (ushort) ( 10 ) ; 
                            __context__.SourceCodeLine = 177;
                            // Marks that the log has wrapped once, which stops the RUNS_COUNT
                            // update in the branch above.
                            STOP_RUN_COUNT = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 178;
                            COUNT = (ushort) ( (COUNT + 1) ) ; 
                            __context__.SourceCodeLine = 179;
                            Print( "RunNumber :  {0:d}  : Run Count {1:d}", (short)RUN_NUMBER, (short)RUNS_COUNT .Value) ; 
                            __context__.SourceCodeLine = 180;
                            // This start line ends with four spaces that the first branch's start
                            // line does not have. The stamp and both labels are built the same way
                            // as in the first branch.
                            SESSION [ RUN_NUMBER ] .TEXT [ COUNT ] .UpdateValue ( "Session Started: " + TIME1 + "    "  ) ; 
                            __context__.SourceCodeLine = 181;
                            // With Index at 1, RUN_SELECTED on slot 1 shows only this new start
                            // line, even though the slot held the oldest session before.
                            SESSION [ RUN_NUMBER ] .Index = (ushort) ( COUNT ) ; 
                            __context__.SourceCodeLine = 182;
                            SESSION [ RUN_NUMBER ] .EVENT_STAMP [ COUNT ] .UpdateValue ( DATE + " " + TIME1  ) ; 
                            __context__.SourceCodeLine = 185;
                            ((CrestronString)RUN_NAME[ RUN_NUMBER ]) .UpdateValue ( "Session "  
                                + Functions.ItoA (  (int) ( RUN_CUM ) ) + "- " + "     " + TIME1  ) ; 
                            __context__.SourceCodeLine = 187;
                            ((CrestronString)RUN_TEXT) .UpdateValue ( "Session "  
                                + Functions.ItoA (  (int) ( RUN_CUM ) ) + " Started: " + TIME1  ) ; 
                            } 
                        
                        }
                    
                    __context__.SourceCodeLine = 191;
                    // This check runs after the labels are written, so the session that reaches
                    // 1000 is still shown as "Session 1000". The counter then goes to 0, and the
                    // next start is labelled 1.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUN_CUM == 1000 ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 193;
                        RUN_CUM = (ushort) ( 0 ) ; 
                        } 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// Publishes the stopped text at once, waits, and closes the session only if no new session
        /// started during the wait.
        /// </summary>
        object STOP_RUN_OnPush_1 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    ushort STOPPED_RUN = 0;
                    
                    
                    __context__.SourceCodeLine = 201;
                    ((CrestronString)RUN_TEXT) .UpdateValue ( "Session "  
                        + Functions.ItoA (  (int) ( RUN_CUM ) ) + " Stopped"  ) ; 
                    // RUN_CUM is saved before the wait and compared after it. For example,
                    // stopping session 4 saves 4; a START during the wait makes RUN_CUM 5, so the
                    // test fails and RUNNING_FB and COUNT are left to the new session. A STOP with
                    // no session open still clears both once the wait ends.
                    STOPPED_RUN = (ushort) ( RUN_CUM ) ; 
                    __context__.SourceCodeLine = 203;
                    // Delay counts hundredths of a second, so 500 keeps RUNNING_FB high for five
                    // seconds after the stopped text is published; a trigger in that time is
                    // still added to the session. A start in that time keeps the new session open.
                    Functions.Delay (  (int) ( 500 ) ) ; 
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUN_CUM == STOPPED_RUN ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 205;
                        RUNNING_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 199;
                        // COUNT is cleared when the session closes. A new start clears it again
                        // before writing.
                        COUNT = (ushort) ( 0 ) ; 
                        } 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// Restarts numbering without touching stored lines, COUNT or the RUN_NAME labels. Old
        /// labels stay on their outputs until their slot is used again.
        /// </summary>
        object RESET_RUNS_COUNT_OnPush_2 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    __context__.SourceCodeLine = 212;
                    // Clearing RUNNING_FB closes any open session at once, with no wait, so
                    // triggers are ignored until the next START. COUNT is left as it is, and the
                    // next START zeroes it.
                    RUNNING_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 213;
                    // A reset restarts slot and display numbering but does not wipe stored events.
                    // The next start takes slot 1, and CLEAREVENTS empties that slot only at that
                    // point. With RUN_CUM at 0, the next label is "Session 1".
                    RUN_NUMBER = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 214;
                    STOP_RUN_COUNT = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 215;
                    // RUNS_COUNT goes to 0 and follows RUN_NUMBER again from the next START,
                    // because STOP_RUN_COUNT is cleared along with it.
                    RUNS_COUNT . Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 216;
                    RUN_CUM = (ushort) ( 0 ) ; 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// Appends one timed line to the current session when a session is open, a zone is active
        /// and the session has room.
        /// </summary>
        object EVENT_TRIGGER_OnPush_3 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    CrestronString TIME1;
                    TIME1  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 8, this );
                    CrestronString DATE;
                    DATE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 10, this );
                    CrestronString EVENTNAME;
                    EVENTNAME  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
                    CrestronString DVR;
                    DVR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
                    CrestronString ZONE;
                    ZONE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, this );
                    ushort I = 0;
                    
                    
                    __context__.SourceCodeLine = 226;
                    Print( "Event Trigger: Current Run {0:d}", (short)RUN_NUMBER) ; 
                    __context__.SourceCodeLine = 228;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COUNT != 45 ) ))  ) 
                        { 
                        __context__.SourceCodeLine = 230;
                        // An event is logged only while at least one of the six zones is high.
                        // With every zone low the trigger is ignored, even during a running
                        // session.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 1 ] .Value == 1 ) ) || Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 2 ] .Value == 1 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 3 ] .Value == 1 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 4 ] .Value == 1 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 5 ] .Value == 1 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( ZONE_ACTIVE[ 6 ] .Value == 1 ) ) ) )) ) 
                            { 
                            __context__.SourceCodeLine = 232;
                            // RUNNING_FB serves as the "session open" flag. START sets it, and
                            // STOP and RESET clear it.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( RUNNING_FB  .Value == 1 ) ))  ) 
                                { 
                                __context__.SourceCodeLine = 234;
                                Print( "Event Trigger: Zones Active and Runnin Active ") ; 
                                __context__.SourceCodeLine = 235;
                                // COUNT moves to the new line before anything is written, so the
                                // text, the Index and the stamp below all land at the same new
                                // position.
                                COUNT = (ushort) ( (COUNT + 1) ) ; 
                                __context__.SourceCodeLine = 237;
                                ZONE  .UpdateValue ( "Zones "  ) ; 
                                __context__.SourceCodeLine = 239;
                                TIME1  .UpdateValue ( Functions.Time ( )  ) ; 
                                __context__.SourceCodeLine = 241;
                                DATE  .UpdateValue ( Functions.Date ( 3 )  ) ; 
                                __context__.SourceCodeLine = 243;
                                // Types 1 to 6 map to a label. Any other value leaves EVENTNAME
                                // empty, because it is a new local on every push.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 1 ) ))  ) 
                                    { 
                                    __context__.SourceCodeLine = 245;
                                    EVENTNAME  .UpdateValue ( "Audio Effect:"  ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 248;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 2 ) ))  ) 
                                        { 
                                        __context__.SourceCodeLine = 250;
                                        EVENTNAME  .UpdateValue ( "Door Trigger:"  ) ; 
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 253;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 3 ) ))  ) 
                                            { 
                                            __context__.SourceCodeLine = 255;
                                            EVENTNAME  .UpdateValue ( "IED Trigger:"  ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 257;
                                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 4 ) ))  ) 
                                                { 
                                                __context__.SourceCodeLine = 259;
                                                EVENTNAME  .UpdateValue ( "External Door:"  ) ; 
                                                } 
                                            
                                            else 
                                                {
                                                __context__.SourceCodeLine = 261;
                                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 5 ) ))  ) 
                                                    { 
                                                    __context__.SourceCodeLine = 263;
                                                    EVENTNAME  .UpdateValue ( "RunStarted:"  ) ; 
                                                    } 
                                                
                                                else 
                                                    {
                                                    __context__.SourceCodeLine = 265;
                                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 6 ) ))  ) 
                                                        { 
                                                        __context__.SourceCodeLine = 267;
                                                        EVENTNAME  .UpdateValue ( "Artillery:"  ) ; 
                                                        } 
                                                    
                                                    }
                                                
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                __context__.SourceCodeLine = 273;
                                // Only types 1 and 2 carry EVENT_NUMBER. DVR holds two characters,
                                // so only numbers 0 to 99 fit whole.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 1 ) ) || Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 2 ) ) ) ))  ) 
                                    { 
                                    __context__.SourceCodeLine = 275;
                                    DVR  .UpdateValue ( Functions.ItoA (  (int) ( EVENT_NUMBER  .UshortValue ) )  ) ; 
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 280;
                                    DVR  .UpdateValue ( ""  ) ; 
                                    } 
                                
                                __context__.SourceCodeLine = 282;
                                // ZONE starts empty here, so the loop builds the letter list only
                                // from the zones that are high on this push.
                                ZONE  .UpdateValue ( ""  ) ; 
                                __context__.SourceCodeLine = 284;
                                
                                    {
                                    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                                    ushort __FN_FOREND_VAL__1 = (ushort) ( 6 ) ; 
                                    int __FN_FORSTEP_VAL__1 = (int) ( 1 ) ; 
                                    for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                                        { 
                                        __context__.SourceCodeLine = 286;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ZONE_ACTIVE[ I ] .Value == 1 ) ))  ) 
                                            { 
                                            __context__.SourceCodeLine = 290;
                                            switch ( I )
                                                { 
                                                case 1 : 
                                                    { 
                                                    __context__.SourceCodeLine = 292;
                                                    // Letters follow the zone position, 1 to A through 6
                                                    // to F. A to E carry a trailing space and F does
                                                    // not. Zones 1, 3 and 6 give "A C F"; zones 2 and 4
                                                    // give "B D ".
                                                    ZONE  .UpdateValue ( ZONE + "A" + " "  ) ; 
                                                    break ; 
                                                    } 
                                                case 2 : 
                                                    { 
                                                    __context__.SourceCodeLine = 293;
                                                    ZONE  .UpdateValue ( ZONE + "B" + " "  ) ; 
                                                    break ; 
                                                    } 
                                                case 3 : 
                                                    { 
                                                    __context__.SourceCodeLine = 294;
                                                    ZONE  .UpdateValue ( ZONE + "C" + " "  ) ; 
                                                    break ; 
                                                    } 
                                                case 4 : 
                                                    { 
                                                    __context__.SourceCodeLine = 295;
                                                    ZONE  .UpdateValue ( ZONE + "D" + " "  ) ; 
                                                    break ; 
                                                    } 
                                                case 5 : 
                                                    { 
                                                    __context__.SourceCodeLine = 296;
                                                    ZONE  .UpdateValue ( ZONE + "E" + " "  ) ; 
                                                    break ; 
                                                    } 
                                                case 6 : 
                                                    { 
                                                    __context__.SourceCodeLine = 297;
                                                    ZONE  .UpdateValue ( ZONE + "F"  ) ; 
                                                    break ; 
                                                    } 
                                                
                                                } 
                                            
                                            } 
                                        
                                        __context__.SourceCodeLine = 284;
                                        }
                                    
                                    }
                                    
                                __context__.SourceCodeLine = 304;
                                // Types 2 to 5 log no zone letters, so letters appear only for
                                // types 1 and 6 and for values outside 1 to 6.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 5 ) ) || Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 4 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 3 ) ) ) ) || Functions.TestForTrue ( Functions.BoolToInt ( EVENT_TYPE  .UshortValue == 2 ) ) ) ))  ) 
                                    { 
                                    __context__.SourceCodeLine = 306;
                                    ZONE  .UpdateValue ( ""  ) ; 
                                    } 
                                
                                __context__.SourceCodeLine = 313;
                                // Layout is time, four spaces, label, space, DVR, " - ",
                                // EVENT_NAME, " - ", zones. Type 1 with number 7 and zones 1 and 2
                                // gives "hh:mm:ss    Audio Effect: 7 - name - A B ".
                                SESSION [ RUN_NUMBER ] .TEXT [ COUNT ] .UpdateValue ( TIME1 + "    " + EVENTNAME  
                                    + " " + DVR + " - " + (CrestronString)EVENT_NAME + " - " + ZONE  ) ; 
                                __context__.SourceCodeLine = 314;
                                SESSION [ RUN_NUMBER ] .Index = (ushort) ( COUNT ) ; 
                                __context__.SourceCodeLine = 315;
                                SESSION [ RUN_NUMBER ] .EVENT_STAMP [ COUNT ] .UpdateValue ( DATE + " " + TIME1  ) ; 
                                // RUN_TEXT shows only the latest event's name and zones, without
                                // time or label.
                                __context__.SourceCodeLine = 316;
                                ((CrestronString)RUN_TEXT) .UpdateValue ( "EVENT: " + (CrestronString)EVENT_NAME + " - " + ZONE  ) ; 
                                } 
                            
                            } 
                        
                        } 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        object RUN_SELECTED_OnChange_4 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    ushort I = 0;
                    
                    
                    __context__.SourceCodeLine = 326;
                    // The selected session's Index is the number of lines to show. RUN_SELECTED 0
                    // reads SESSION[0], which neither start branch ever writes.
                    EVENTS_COUNT . Value = (ushort) ( SESSION[ RUN_SELECTED  .UshortValue ].Index ) ; 
                    __context__.SourceCodeLine = 328;
                    
                        {
                        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                        // The loop end is read from EVENTS_COUNT once. A slot with Index 3
                        // publishes TEXT[1] to [3] on EVENT_STRING[1] to [3]; Index 0 publishes
                        // nothing.
                        ushort __FN_FOREND_VAL__1 = (ushort)( EVENTS_COUNT .Value ) ; 
                        int __FN_FORSTEP_VAL__1 = (int) ( 1 ) ; 
                        for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                            { 
                            __context__.SourceCodeLine = 330;
                            ((CrestronString)EVENT_STRING[ I ]) .UpdateValue ( SESSION [ RUN_SELECTED  .UshortValue ] .TEXT [ I ]  ) ; 
                            
                            
                            __context__.SourceCodeLine = 328;
                            }
                        
                        }
                        
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// Only CCTV_NOW_PLAYING changes here. PLAYING_NOW, NVR_PLAY_STRING and the stored log are
        /// left as they are.
        /// </summary>
        object NVR_STOPPED_OnPush_5 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    // Any recorder stop sets the display back to the live stream.
                    __context__.SourceCodeLine = 336;
                    ((CrestronString)CCTV_NOW_PLAYING) .UpdateValue ( "Live Stream"  ) ; 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        object RUN_PLAYBACK_OnPush_6 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    __context__.SourceCodeLine = 342;
                    // Pulse counts hundredths of a second, so PLAYING_NOW goes high for a tenth of
                    // a second each time a play string is sent.
                    Functions.Pulse ( (ushort)( 10 ), PLAYING_NOW  ) ; 
                    __context__.SourceCodeLine = 344;
                    ((CrestronString)NVR_PLAY_STRING) .UpdateValue ( FNBUILDDVRSTRING( __context__, SESSION[ RUN_SELECTED  .UshortValue ] )  ) ; 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// All 50 EVENT_PLAYBACK_10 inputs share this handler. The pressed position picks a line of
        /// the session chosen by RUN_SELECTED, not of the session being logged now.
        /// </summary>
        object EVENT_PLAYBACK_10_OnPush_7 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    ushort X = 0;
                    
                    
                    __context__.SourceCodeLine = 350;
                    // Gives the 1-based position, 1 to 50, of the array input that changed.
                    X = (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                    __context__.SourceCodeLine = 352;
                    Functions.Pulse ( (ushort)( 10 ), PLAYING_NOW  ) ; 
                    __context__.SourceCodeLine = 354;
                    ((CrestronString)NVR_PLAY_STRING) .UpdateValue ( FNBUILDDVRSTRING_10( __context__, SESSION[ RUN_SELECTED  .UshortValue ], (ushort)( X ) )  ) ; 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        object EVENT_PLAYBACK_5_OnPush_8 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                    {
                    ushort X = 0;
                    
                    
                    __context__.SourceCodeLine = 360;
                    // Same steps as the EVENT_PLAYBACK_10 handler, with FNBUILDDVRSTRING_5
                    // building the string from the same session and line.
                    X = (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                    __context__.SourceCodeLine = 362;
                    Functions.Pulse ( (ushort)( 10 ), PLAYING_NOW  ) ; 
                    __context__.SourceCodeLine = 364;
                    ((CrestronString)NVR_PLAY_STRING) .UpdateValue ( FNBUILDDVRSTRING_5( __context__, SESSION[ RUN_SELECTED  .UshortValue ], (ushort)( X ) )  ) ; 
                    
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        /// <summary>
        /// Zeroes RUN_NUMBER, COUNT and RUN_CUM once startup is complete. STOP_RUN_COUNT and the
        /// SESSION contents are not set here and keep their initial values.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                
                __context__.SourceCodeLine = 371;
                // The counters are set only after the runtime reports startup complete.
                WaitForInitializationComplete ( ) ; 
                __context__.SourceCodeLine = 372;
                RUN_NUMBER = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 373;
                COUNT = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 374;
                RUN_CUM = (ushort) ( 0 ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            return __obj__;
            }
            
        /// <summary>
        /// Builds all state before any handler is attached. SESSION comes first, then each signal
        /// under its join index in the matching list, then the push and change handlers, and last
        /// the NVRAM structure.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
            // Eleven entries let RUN_NUMBER index slots 1 to 10 directly. Entry 0 is never filled
            // by a start, but RUN_SELECTED 0 can still reach it.
            SESSION  = new RunLogState[ 11 ];
            for( uint i = 0; i < 11; i++ )
            {
                // Every slot is built up front, so a handler that indexes SESSION with 0 to 10
                // always finds an object.
                SESSION [i]  = new RunLogState( this, true );
                SESSION [i].PopulateCustomAttributeList( false );
            }
            
            START_RUN = new Crestron.Logos.SplusObjects.DigitalInput( START_RUN__DigitalInput__, this );
            m_DigitalInputList.Add( START_RUN__DigitalInput__, START_RUN );
            
            STOP_RUN = new Crestron.Logos.SplusObjects.DigitalInput( STOP_RUN__DigitalInput__, this );
            m_DigitalInputList.Add( STOP_RUN__DigitalInput__, STOP_RUN );
            
            RESET_RUNS_COUNT = new Crestron.Logos.SplusObjects.DigitalInput( RESET_RUNS_COUNT__DigitalInput__, this );
            m_DigitalInputList.Add( RESET_RUNS_COUNT__DigitalInput__, RESET_RUNS_COUNT );
            
            NVR_STOPPED = new Crestron.Logos.SplusObjects.DigitalInput( NVR_STOPPED__DigitalInput__, this );
            m_DigitalInputList.Add( NVR_STOPPED__DigitalInput__, NVR_STOPPED );
            
            EVENT_TRIGGER = new Crestron.Logos.SplusObjects.DigitalInput( EVENT_TRIGGER__DigitalInput__, this );
            m_DigitalInputList.Add( EVENT_TRIGGER__DigitalInput__, EVENT_TRIGGER );
            
            RUN_PLAYBACK = new Crestron.Logos.SplusObjects.DigitalInput( RUN_PLAYBACK__DigitalInput__, this );
            m_DigitalInputList.Add( RUN_PLAYBACK__DigitalInput__, RUN_PLAYBACK );
            
            // Input and output arrays are 1-based here. Element i+1 takes join base + i.
            ZONE_ACTIVE = new InOutArray<DigitalInput>( 6, this );
            // Each input element receives both its own join and the array's base. For example,
            // ZONE_ACTIVE[3] is join 8, EVENT_PLAYBACK_10[1] is join 12, and EVENT_PLAYBACK_5[50]
            // is join 111.
            for( uint i = 0; i < 6; i++ )
            {
                ZONE_ACTIVE[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_ACTIVE__DigitalInput__ + i, ZONE_ACTIVE__DigitalInput__, this );
                m_DigitalInputList.Add( ZONE_ACTIVE__DigitalInput__ + i, ZONE_ACTIVE[i+1] );
            }
            
            EVENT_PLAYBACK_10 = new InOutArray<DigitalInput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                EVENT_PLAYBACK_10[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( EVENT_PLAYBACK_10__DigitalInput__ + i, EVENT_PLAYBACK_10__DigitalInput__, this );
                m_DigitalInputList.Add( EVENT_PLAYBACK_10__DigitalInput__ + i, EVENT_PLAYBACK_10[i+1] );
            }
            
            EVENT_PLAYBACK_5 = new InOutArray<DigitalInput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                EVENT_PLAYBACK_5[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( EVENT_PLAYBACK_5__DigitalInput__ + i, EVENT_PLAYBACK_5__DigitalInput__, this );
                m_DigitalInputList.Add( EVENT_PLAYBACK_5__DigitalInput__ + i, EVENT_PLAYBACK_5[i+1] );
            }
            
            RUNNING_FB = new Crestron.Logos.SplusObjects.DigitalOutput( RUNNING_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( RUNNING_FB__DigitalOutput__, RUNNING_FB );
            
            PLAYING_NOW = new Crestron.Logos.SplusObjects.DigitalOutput( PLAYING_NOW__DigitalOutput__, this );
            m_DigitalOutputList.Add( PLAYING_NOW__DigitalOutput__, PLAYING_NOW );
            
            EVENT_SELECTED = new Crestron.Logos.SplusObjects.AnalogInput( EVENT_SELECTED__AnalogSerialInput__, this );
            m_AnalogInputList.Add( EVENT_SELECTED__AnalogSerialInput__, EVENT_SELECTED );
            
            EVENT_TYPE = new Crestron.Logos.SplusObjects.AnalogInput( EVENT_TYPE__AnalogSerialInput__, this );
            m_AnalogInputList.Add( EVENT_TYPE__AnalogSerialInput__, EVENT_TYPE );
            
            EVENT_NUMBER = new Crestron.Logos.SplusObjects.AnalogInput( EVENT_NUMBER__AnalogSerialInput__, this );
            m_AnalogInputList.Add( EVENT_NUMBER__AnalogSerialInput__, EVENT_NUMBER );
            
            RUN_SELECTED = new Crestron.Logos.SplusObjects.AnalogInput( RUN_SELECTED__AnalogSerialInput__, this );
            m_AnalogInputList.Add( RUN_SELECTED__AnalogSerialInput__, RUN_SELECTED );
            
            RUNS_COUNT = new Crestron.Logos.SplusObjects.AnalogOutput( RUNS_COUNT__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( RUNS_COUNT__AnalogSerialOutput__, RUNS_COUNT );
            
            EVENTS_COUNT = new Crestron.Logos.SplusObjects.AnalogOutput( EVENTS_COUNT__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( EVENTS_COUNT__AnalogSerialOutput__, EVENTS_COUNT );
            
            EVENT_NAME = new Crestron.Logos.SplusObjects.StringInput( EVENT_NAME__AnalogSerialInput__, 32, this );
            m_StringInputList.Add( EVENT_NAME__AnalogSerialInput__, EVENT_NAME );
            
            RUN_TEXT = new Crestron.Logos.SplusObjects.StringOutput( RUN_TEXT__AnalogSerialOutput__, this );
            m_StringOutputList.Add( RUN_TEXT__AnalogSerialOutput__, RUN_TEXT );
            
            CCTV_NOW_PLAYING = new Crestron.Logos.SplusObjects.StringOutput( CCTV_NOW_PLAYING__AnalogSerialOutput__, this );
            m_StringOutputList.Add( CCTV_NOW_PLAYING__AnalogSerialOutput__, CCTV_NOW_PLAYING );
            
            NVR_PLAY_STRING = new Crestron.Logos.SplusObjects.StringOutput( NVR_PLAY_STRING__AnalogSerialOutput__, this );
            m_StringOutputList.Add( NVR_PLAY_STRING__AnalogSerialOutput__, NVR_PLAY_STRING );
            
            RUN_NAME = new InOutArray<StringOutput>( 10, this );
            for( uint i = 0; i < 10; i++ )
            {
                // Unlike the input arrays, output elements are built with their own join only.
                // RUN_NAME[10] is output 14, and EVENT_STRING[50] is output 64.
                RUN_NAME[i+1] = new Crestron.Logos.SplusObjects.StringOutput( RUN_NAME__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( RUN_NAME__AnalogSerialOutput__ + i, RUN_NAME[i+1] );
            }
            
            EVENT_STRING = new InOutArray<StringOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                EVENT_STRING[i+1] = new Crestron.Logos.SplusObjects.StringOutput( EVENT_STRING__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( EVENT_STRING__AnalogSerialOutput__ + i, EVENT_STRING[i+1] );
            }
            
            
            // The digital inputs react only to a push, and RUN_SELECTED reacts to any change of
            // its value. ZONE_ACTIVE, EVENT_TYPE, EVENT_NUMBER and EVENT_NAME get no handler;
            // EVENT_TRIGGER reads their current values when it runs.
            START_RUN.OnDigitalPush.Add( new InputChangeHandlerWrapper( START_RUN_OnPush_0, false ) );
            STOP_RUN.OnDigitalPush.Add( new InputChangeHandlerWrapper( STOP_RUN_OnPush_1, false ) );
            RESET_RUNS_COUNT.OnDigitalPush.Add( new InputChangeHandlerWrapper( RESET_RUNS_COUNT_OnPush_2, false ) );
            EVENT_TRIGGER.OnDigitalPush.Add( new InputChangeHandlerWrapper( EVENT_TRIGGER_OnPush_3, false ) );
            RUN_SELECTED.OnAnalogChange.Add( new InputChangeHandlerWrapper( RUN_SELECTED_OnChange_4, false ) );
            NVR_STOPPED.OnDigitalPush.Add( new InputChangeHandlerWrapper( NVR_STOPPED_OnPush_5, false ) );
            RUN_PLAYBACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( RUN_PLAYBACK_OnPush_6, false ) );
            // Each of the 50 inputs gets its own wrapper around the same method, so the handler
            // has to find the pressed position itself.
            for( uint i = 0; i < 50; i++ )
                EVENT_PLAYBACK_10[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( EVENT_PLAYBACK_10_OnPush_7, false ) );
                
            for( uint i = 0; i < 50; i++ )
                EVENT_PLAYBACK_5[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( EVENT_PLAYBACK_5_OnPush_8, false ) );
                
            // SplusNVRAM declares no members.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            // NVRAM is set only after its attribute list has been filled.
            NVRAM = _SplusNVRAM;
            
        }
        
        /// <summary>
        /// No SIMPL# setup runs here; all wiring happens in LogosSplusInitialize.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Passes the instance name, reference ID and encoding straight to SplusObject. The signals
        /// are built later, in LogosSplusInitialize.
        /// </summary>
        public UserModuleClass_RUNLOG_V3_3 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, an integer in place of a bool.
        /// </summary>
        public int IsNull ( object obj )
        {
            return (obj == null) ? 1 : 0;
        }
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        /// <summary>
        /// These wrappers return 1 or 0 in place of bool for callers that test integers.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() == true ? 1 : 0; }
            public int Set() { return base.Set() == true ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) == true ? 1 : 0; }
        }
            /// <summary>
            /// Close and ReleaseMutex pass straight through; only WaitForMutex turns its bool into
            /// 1 or 0.
            /// </summary>
            public class __CMutex__ : CMutex
        {
             public __CMutex__() {}
             public void Close() { base.Close(); }
             public void ReleaseMutex() { base.ReleaseMutex(); }
             public int WaitForMutex() { return base.WaitForMutex() == true ? 1 : 0; }
        }
        
    }
}
