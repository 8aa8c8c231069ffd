/*
 * Connects a Crestron SIMPL+ module's panel signals to the shared AudioTheme.AudioFXclass sound
 * and theme logic and to AudioTheme.QSYSClient. LogosSplusInitialize builds every input and output
 * signal, registers each under its index, and attaches a push or change handler to most inputs.
 * FunctionMain then runs once: it initialises AudioFXclass, loads the themes, starts QSYSClient,
 * selects theme 1 and POL file 1, and publishes the resulting lists, names and count. Each handler
 * forwards one press or analog value to AudioFXclass, then copies the AudioFXclass fields that
 * call may have changed onto outputs. An output therefore shows AudioFXclass state only as of the
 * last handler or startup step that refreshed it.
 */
using System;
using Crestron.SimplSharp;                          			// For Basic SIMPL# Classes
using Crestron.SimplSharpPro;                       			// For Basic SIMPL#Pro classes
using Crestron.SimplSharpPro.CrestronThread;        	// For Threading
using Crestron.SimplSharpPro.Diagnostics;		    	// For System Monitor Access
using Crestron.SimplSharpPro.DeviceSupport;         	// For Generic Device Support
using Crestron.SimplSharpPro.UI;
using Crestron.SimplSharpPro.CrestronDataStore;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Debug = Crestron.Logos.SplusObjects.Debug;  // For debug library
namespace UserModule_LC_PELVIREL_AUDIOCONTROLLER_ILLUM
{
    public class UserModuleClass_LC_PELVIREL_AUDIOCONTROLLER_ILLUM : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// Persistent storage structure with no members; LogosSplusInitialize creates it, populates
        /// its attribute list and hands it to the base class as NVRAM.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM(SplusObject __caller__) : base(__caller__) {}
            
            
        }
        
        /// <summary>
        /// Wraps CEvent so Reset, Set and Wait return 1 for true and 0 for false instead of a bool;
        /// Close just forwards.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return base.Reset() == true ? 1 : 0; }
            public new int Set() { return base.Set() == true ? 1 : 0; }
            public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) == true ? 1 : 0; }
        }
            
        /// <summary>
        /// Wraps CMutex the same way: WaitForMutex returns 1 or 0, and Close and ReleaseMutex
        /// forward unchanged.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public new void Close() { base.Close(); }
            public new void ReleaseMutex() { base.ReleaseMutex(); }
            public new int WaitForMutex() { return base.WaitForMutex() == true ? 1 : 0; }
        }
        
        /// <summary>
        /// Digital input indices. Single inputs take 0 to 7, and each array constant is the index
        /// of that array's first element.
        /// </summary>
        const uint ILLUM1__DigitalInput__ = 0;
        const uint ILLUM2__DigitalInput__ = 1;
        const uint CLEARFILTERS__DigitalInput__ = 2;
        const uint PLAYPOL__DigitalInput__ = 3;
        const uint ENDOFSESSION__DigitalInput__ = 4;
        const uint UPDATETHEMES__DigitalInput__ = 5;
        const uint CHANGETHEME__DigitalInput__ = 6;
        const uint SFXCLEARTRIGGERS__DigitalInput__ = 7;
        const uint SFXMAINPAGEBTNS__DigitalInput__ = 8;
        /// <summary>
        /// Array bases are packed against the element counts used in LogosSplusInitialize: 8 + 12 =
        /// 20, 20 + 7 = 27, 27 + 12 = 39 and 39 + 7 = 46, with the 20 tag buttons ending at 65.
        /// Changing a count means moving every later base, or two signals would share an index.
        /// </summary>
        const uint SFXTRIGGERS__DigitalInput__ = 20;
        const uint SFXBUTTONS__DigitalInput__ = 27;
        const uint SFXTRIGGERBUTTONS__DigitalInput__ = 39;
        const uint TAGTOGGLEBUTTONS__DigitalInput__ = 46;
        /// <summary>
        /// Analog and string inputs share one index space, so the string input XSIG sits at 4 after
        /// the four analog inputs.
        /// </summary>
        const uint THEMESELECT__AnalogSerialInput__ = 0;
        const uint PREVIEWTHEME__AnalogSerialInput__ = 1;
        const uint SFXSELECTED__AnalogSerialInput__ = 2;
        const uint POLSELECTED__AnalogSerialInput__ = 3;
        const uint XSIG__AnalogSerialInput__ = 4;
        /// <summary>
        /// Outputs share one index space too: the single analog output is at 0 and the twelve
        /// string outputs take 1 to 12.
        /// </summary>
        const uint SFXFILEITEMCOUNT__AnalogSerialOutput__ = 0;
        const uint THEMESXSIG__AnalogSerialOutput__ = 1;
        const uint SFXXSIG__AnalogSerialOutput__ = 2;
        const uint POLXSIG__AnalogSerialOutput__ = 3;
        const uint SFXTAGSIG__AnalogSerialOutput__ = 4;
        const uint SFXBUTTONSSIG__AnalogSerialOutput__ = 5;
        const uint SFXTRIGGERBUTTONSSIG__AnalogSerialOutput__ = 6;
        const uint CURRENTTHEME__AnalogSerialOutput__ = 7;
        const uint CURRENTTHEMEIMAGE__AnalogSerialOutput__ = 8;
        const uint CURRENTPROCESSORIP__AnalogSerialOutput__ = 9;
        const uint PREVIEWTHEMEIMAGE__AnalogSerialOutput__ = 10;
        const uint PREVIEWTHEMENAME__AnalogSerialOutput__ = 11;
        const uint POLNAME__AnalogSerialOutput__ = 12;
        
        Crestron.Logos.SplusObjects.DigitalInput ILLUM1;
        Crestron.Logos.SplusObjects.DigitalInput ILLUM2;
        Crestron.Logos.SplusObjects.DigitalInput CLEARFILTERS;
        Crestron.Logos.SplusObjects.DigitalInput PLAYPOL;
        Crestron.Logos.SplusObjects.DigitalInput ENDOFSESSION;
        Crestron.Logos.SplusObjects.DigitalInput UPDATETHEMES;
        Crestron.Logos.SplusObjects.DigitalInput CHANGETHEME;
        Crestron.Logos.SplusObjects.DigitalInput SFXCLEARTRIGGERS;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> SFXMAINPAGEBTNS;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> SFXTRIGGERS;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> SFXBUTTONS;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> SFXTRIGGERBUTTONS;
        InOutArray<Crestron.Logos.SplusObjects.DigitalInput> TAGTOGGLEBUTTONS;
        Crestron.Logos.SplusObjects.AnalogInput THEMESELECT;
        Crestron.Logos.SplusObjects.AnalogInput PREVIEWTHEME;
        Crestron.Logos.SplusObjects.AnalogInput SFXSELECTED;
        Crestron.Logos.SplusObjects.AnalogInput POLSELECTED;
        Crestron.Logos.SplusObjects.StringInput XSIG;
        Crestron.Logos.SplusObjects.AnalogOutput SFXFILEITEMCOUNT;
        Crestron.Logos.SplusObjects.StringOutput THEMESXSIG;
        Crestron.Logos.SplusObjects.StringOutput SFXXSIG;
        Crestron.Logos.SplusObjects.StringOutput POLXSIG;
        Crestron.Logos.SplusObjects.StringOutput SFXTAGSIG;
        Crestron.Logos.SplusObjects.StringOutput SFXBUTTONSSIG;
        Crestron.Logos.SplusObjects.StringOutput SFXTRIGGERBUTTONSSIG;
        Crestron.Logos.SplusObjects.StringOutput CURRENTTHEME;
        Crestron.Logos.SplusObjects.StringOutput CURRENTTHEMEIMAGE;
        Crestron.Logos.SplusObjects.StringOutput CURRENTPROCESSORIP;
        Crestron.Logos.SplusObjects.StringOutput PREVIEWTHEMEIMAGE;
        Crestron.Logos.SplusObjects.StringOutput PREVIEWTHEMENAME;
        Crestron.Logos.SplusObjects.StringOutput POLNAME;
        ushort THEMESELECTED = 0;
        /// <summary>
        /// Set in LogosSplusInitialize and stays null until then.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
             /// <summary>
             /// Handler for a press on ILLUM1. Like every handler below, it casts the event info to
             /// SignalEventArgs and enters the execution context through SplusThreadStartCode. It
             /// passes any exception to ObjectCatchHandler and always calls ObjectFinallyHandler
             /// with the same args. Here the only work is playIllum1, and nothing is published
             /// back.
             /// </summary>
             object ILLUM1_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . playIllum1 ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on ILLUM2 calls playIllum2 and publishes nothing.
     /// </summary>
     object ILLUM2_OnPush_1 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . playIllum2 ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on SFXCLEARTRIGGERS clears the triggers, then republishes SFXTrigger_XSIG. That read
     /// comes after clearTriggers, so the panel gets the post-clear list rather than the old one.
     /// </summary>
     object SFXCLEARTRIGGERS_OnPush_2 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . clearTriggers ( ) ; 
                __context__.SourceCodeLine = 97;
                SFXTRIGGERBUTTONSSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFXTrigger_XSIG  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on CLEARFILTERS calls showAllTags. It then refreshes the three outputs that depend on
     /// the tag filter: tag list, file names and file count. TAGTOGGLEBUTTONS refreshes the same
     /// three.
     /// </summary>
     object CLEARFILTERS_OnPush_3 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . showAllTags ( ) ; 
                __context__.SourceCodeLine = 105;
                SFXTAGSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_tags_XSIG  ) ; 
                __context__.SourceCodeLine = 106;
                SFXXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_names_XSIG  ) ; 
                __context__.SourceCodeLine = 107;
                SFXFILEITEMCOUNT . Value = (ushort) ( AudioTheme.AudioFXclass.SFXfileitemcount ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on PLAYPOL calls playPOL and publishes nothing; the POL file it uses is the one last
     /// chosen through setFiletoPol.
     /// </summary>
     object PLAYPOL_OnPush_4 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . playPOL ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on ENDOFSESSION calls endofsession and publishes nothing.
     /// </summary>
     object ENDOFSESSION_OnPush_5 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . endofsession ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// A change on PREVIEWTHEME looks up that theme's image and name by the analog value and
     /// publishes them to the preview outputs. It does not change the current theme; CHANGETHEME
     /// later applies the same value. For example, a value of 3 shows getThemeImage(3) and
     /// getThemeName(3).
     /// </summary>
     object PREVIEWTHEME_OnChange_6 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 123;
                PREVIEWTHEMEIMAGE  .  UpdateValue ( AudioTheme . AudioFXclass . getThemeImage( PREVIEWTHEME  .  IntValue )  ) ; 
                __context__.SourceCodeLine = 124;
                PREVIEWTHEMENAME  .  UpdateValue ( AudioTheme . AudioFXclass . getThemeName( PREVIEWTHEME  .  IntValue )  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on UPDATETHEMES reloads the themes and republishes the theme list and processor IP,
     /// the same pair FunctionMain publishes after its first UpdateThemes.
     /// </summary>
     object UPDATETHEMES_OnPush_7 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . UpdateThemes ( ) ; 
                __context__.SourceCodeLine = 131;
                THEMESXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . THEME_names_XSIG  ) ; 
                __context__.SourceCodeLine = 132;
                CURRENTPROCESSORIP  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentProcessorIP  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Press on CHANGETHEME applies the theme whose number is on PREVIEWTHEME, not THEMESELECT.
     /// The current name and image are read only after setTheme. update runs before the POL list,
     /// SFX names, count and tags are read, so those outputs reflect the new theme. The button and
     /// trigger assignment strings are left as last published.
     /// </summary>
     object CHANGETHEME_OnPush_8 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . setTheme ( PREVIEWTHEME  .  IntValue ) ; 
                __context__.SourceCodeLine = 141;
                CURRENTTHEME  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentThemeName  ) ; 
                __context__.SourceCodeLine = 142;
                CURRENTTHEMEIMAGE  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentThemeImageHttpPath  ) ; 
                __context__.SourceCodeLine = 144;
                AudioTheme.AudioFXclass . update ( ) ; 
                __context__.SourceCodeLine = 147;
                POLXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . POL_names_XSIG  ) ; 
                __context__.SourceCodeLine = 149;
                SFXXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_names_XSIG  ) ; 
                __context__.SourceCodeLine = 150;
                SFXFILEITEMCOUNT . Value = (ushort) ( AudioTheme.AudioFXclass.SFXfileitemcount ) ; 
                __context__.SourceCodeLine = 151;
                SFXTAGSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_tags_XSIG  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// All seven SFXTRIGGERS elements share this handler. GetLastModifiedArrayIndex gives the
     /// element that fired. Elements are stored from 1, so a press on digital index 20 plays
     /// trigger 1 and one on 26 plays trigger 7.
     /// </summary>
     object SFXTRIGGERS_OnPush_9 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . playTrigger ( (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Same pattern for the twelve main page buttons: digital index 8 plays button 1 and index 19
     /// plays button 12.
     /// </summary>
     object SFXMAINPAGEBTNS_OnPush_10 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . playSFXButton ( (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Passes the pressed element's number, 1 to 12 for digital indices 27 to 38, to
     /// setFiletoButton. It then republishes SFXButtons_XSIG, which only this handler and
     /// FunctionMain write.
     /// </summary>
     object SFXBUTTONS_OnPush_11 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . setFiletoButton ( (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
                __context__.SourceCodeLine = 170;
                SFXBUTTONSSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFXButtons_XSIG  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Passes the pressed element's number, 1 to 7 for digital indices 39 to 45, to
     /// setFiletoTrigger. It then republishes SFXTrigger_XSIG, the same output SFXCLEARTRIGGERS
     /// refreshes.
     /// </summary>
     object SFXTRIGGERBUTTONS_OnPush_12 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . setFiletoTrigger ( (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
                __context__.SourceCodeLine = 178;
                SFXTRIGGERBUTTONSSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFXTrigger_XSIG  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// A change on POLSELECTED hands the analog value to setFiletoPol and then publishes
     /// getPOLname, so POLNAME follows each selection. At startup POLNAME stays unset until this
     /// input changes.
     /// </summary>
     object POLSELECTED_OnChange_13 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . setFiletoPol ( POLSELECTED  .  IntValue ) ; 
                __context__.SourceCodeLine = 187;
                POLNAME  .  UpdateValue ( AudioTheme . AudioFXclass . getPOLname ( )  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Only stores the analog value in SFXVisibleFileSelected for later AudioFXclass calls; no
     /// output is refreshed here.
     /// </summary>
     object SFXSELECTED_OnChange_14 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . SFXVisibleFileSelected = SFXSELECTED  .  IntValue ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
     /// <summary>
     /// Toggles tag 1 to 20 (digital indices 46 to 65), then refreshes the tag list, file names and
     /// file count, since toggling a tag can change which files are listed.
     /// </summary>
     object TAGTOGGLEBUTTONS_OnPush_15 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                AudioTheme.AudioFXclass . toggleTag ( (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
                __context__.SourceCodeLine = 200;
                SFXTAGSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_tags_XSIG  ) ; 
                __context__.SourceCodeLine = 201;
                SFXXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_names_XSIG  ) ; 
                __context__.SourceCodeLine = 202;
                SFXFILEITEMCOUNT . Value = (ushort) ( AudioTheme.AudioFXclass.SFXfileitemcount ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
/// <summary>
/// Startup sequence, run once after LogosSplusInitialize. Every step reads AudioFXclass state that
/// an earlier step set, so the order matters. Init comes first, then themes are loaded and
/// published, QSYSClient starts, theme 1 is applied and update refreshes the lists. After that, POL
/// file 1 is chosen and every list and count output is written once. It returns the object it was
/// given.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 217;
        // Blocks until the module's signals are ready, so the output updates below take effect.
        WaitForInitializationComplete ( ) ; 
            
        __context__.SourceCodeLine = 220;
        // init is the first AudioFXclass call in this class; everything after it depends on that
        // state.
        AudioTheme.AudioFXclass . init ( ) ; 
        __context__.SourceCodeLine = 221;
        AudioTheme.AudioFXclass . UpdateThemes ( ) ; 
        __context__.SourceCodeLine = 223;
        THEMESXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . THEME_names_XSIG  ) ; 
        __context__.SourceCodeLine = 224;
        CURRENTPROCESSORIP  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentProcessorIP  ) ; 
        __context__.SourceCodeLine = 227;
        // QSYSClient starts after the theme list is published and before the first theme is
        // applied.
        AudioTheme.QSYSClient . Initialize ( ) ; 
        __context__.SourceCodeLine = 229;
        // Theme 1 is applied at startup regardless of PREVIEWTHEME. The preview outputs stay empty
        // until that input changes.
        AudioTheme.AudioFXclass . setTheme ( (ushort)( 1 ) ) ; 
        __context__.SourceCodeLine = 232;
        CURRENTTHEME  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentThemeName  ) ; 
        __context__.SourceCodeLine = 233;
        CURRENTTHEMEIMAGE  .  UpdateValue ( AudioTheme . AudioFXclass . CurrentThemeImageHttpPath  ) ; 
        __context__.SourceCodeLine = 235;
        // As in CHANGETHEME, update must follow setTheme and come before the POL and SFX lists are
        // read.
        AudioTheme.AudioFXclass . update ( ) ; 
        __context__.SourceCodeLine = 238;
        POLXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . POL_names_XSIG  ) ; 
        __context__.SourceCodeLine = 240;
        // Chooses POL file 1, so PLAYPOL has a file before any POLSELECTED change.
        AudioTheme.AudioFXclass . setFiletoPol ( (ushort)( 1 ) ) ; 
        __context__.SourceCodeLine = 243;
        SFXXSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_names_XSIG  ) ; 
        __context__.SourceCodeLine = 244;
        SFXTAGSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFX_tags_XSIG  ) ; 
        __context__.SourceCodeLine = 246;
        SFXBUTTONSSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFXButtons_XSIG  ) ; 
        __context__.SourceCodeLine = 247;
        SFXTRIGGERBUTTONSSIG  .  UpdateValue ( AudioTheme . AudioFXclass . SFXTrigger_XSIG  ) ; 
        __context__.SourceCodeLine = 248;
        // Sets the analog count output from SFXfileitemcount, cast to the ushort the output takes.
        SFXFILEITEMCOUNT . Value = (ushort) ( AudioTheme.AudioFXclass.SFXfileitemcount ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    /// <summary>
    /// Builds the signal objects and wires the handlers before FunctionMain runs. Each signal is
    /// created with its index constant and added to the matching base-class list under that index.
    /// Arrays are created with their element count and filled from position 1. After that, every
    /// push or change handler is attached, and the empty NVRAM structure is populated and handed to
    /// the base class.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        ILLUM1 = new Crestron.Logos.SplusObjects.DigitalInput( ILLUM1__DigitalInput__, this );
        m_DigitalInputList.Add( ILLUM1__DigitalInput__, ILLUM1 );
        
        ILLUM2 = new Crestron.Logos.SplusObjects.DigitalInput( ILLUM2__DigitalInput__, this );
        m_DigitalInputList.Add( ILLUM2__DigitalInput__, ILLUM2 );
        
        CLEARFILTERS = new Crestron.Logos.SplusObjects.DigitalInput( CLEARFILTERS__DigitalInput__, this );
        m_DigitalInputList.Add( CLEARFILTERS__DigitalInput__, CLEARFILTERS );
        
        PLAYPOL = new Crestron.Logos.SplusObjects.DigitalInput( PLAYPOL__DigitalInput__, this );
        m_DigitalInputList.Add( PLAYPOL__DigitalInput__, PLAYPOL );
        
        ENDOFSESSION = new Crestron.Logos.SplusObjects.DigitalInput( ENDOFSESSION__DigitalInput__, this );
        m_DigitalInputList.Add( ENDOFSESSION__DigitalInput__, ENDOFSESSION );
        
        UPDATETHEMES = new Crestron.Logos.SplusObjects.DigitalInput( UPDATETHEMES__DigitalInput__, this );
        m_DigitalInputList.Add( UPDATETHEMES__DigitalInput__, UPDATETHEMES );
        
        CHANGETHEME = new Crestron.Logos.SplusObjects.DigitalInput( CHANGETHEME__DigitalInput__, this );
        m_DigitalInputList.Add( CHANGETHEME__DigitalInput__, CHANGETHEME );
        
        SFXCLEARTRIGGERS = new Crestron.Logos.SplusObjects.DigitalInput( SFXCLEARTRIGGERS__DigitalInput__, this );
        m_DigitalInputList.Add( SFXCLEARTRIGGERS__DigitalInput__, SFXCLEARTRIGGERS );
        
        // Element k (1 to 12) gets digital index 8 + k - 1, and each element is also given the
        // array's base index. Filling from i+1 makes the positions 1-based, which is what the
        // handlers' GetLastModifiedArrayIndex values rely on.
        SFXMAINPAGEBTNS = new InOutArray<DigitalInput>( 12, this );
        for( uint i = 0; i < 12; i++ )
        {
            SFXMAINPAGEBTNS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( SFXMAINPAGEBTNS__DigitalInput__ + i, SFXMAINPAGEBTNS__DigitalInput__, this );
            m_DigitalInputList.Add( SFXMAINPAGEBTNS__DigitalInput__ + i, SFXMAINPAGEBTNS[i+1] );
        }
        
        SFXTRIGGERS = new InOutArray<DigitalInput>( 7, this );
        for( uint i = 0; i < 7; i++ )
        {
            SFXTRIGGERS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( SFXTRIGGERS__DigitalInput__ + i, SFXTRIGGERS__DigitalInput__, this );
            m_DigitalInputList.Add( SFXTRIGGERS__DigitalInput__ + i, SFXTRIGGERS[i+1] );
        }
        
        SFXBUTTONS = new InOutArray<DigitalInput>( 12, this );
        for( uint i = 0; i < 12; i++ )
        {
            SFXBUTTONS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( SFXBUTTONS__DigitalInput__ + i, SFXBUTTONS__DigitalInput__, this );
            m_DigitalInputList.Add( SFXBUTTONS__DigitalInput__ + i, SFXBUTTONS[i+1] );
        }
        
        SFXTRIGGERBUTTONS = new InOutArray<DigitalInput>( 7, this );
        for( uint i = 0; i < 7; i++ )
        {
            SFXTRIGGERBUTTONS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( SFXTRIGGERBUTTONS__DigitalInput__ + i, SFXTRIGGERBUTTONS__DigitalInput__, this );
            m_DigitalInputList.Add( SFXTRIGGERBUTTONS__DigitalInput__ + i, SFXTRIGGERBUTTONS[i+1] );
        }
        
        TAGTOGGLEBUTTONS = new InOutArray<DigitalInput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            TAGTOGGLEBUTTONS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TAGTOGGLEBUTTONS__DigitalInput__ + i, TAGTOGGLEBUTTONS__DigitalInput__, this );
            m_DigitalInputList.Add( TAGTOGGLEBUTTONS__DigitalInput__ + i, TAGTOGGLEBUTTONS[i+1] );
        }
        
        THEMESELECT = new Crestron.Logos.SplusObjects.AnalogInput( THEMESELECT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( THEMESELECT__AnalogSerialInput__, THEMESELECT );
        
        PREVIEWTHEME = new Crestron.Logos.SplusObjects.AnalogInput( PREVIEWTHEME__AnalogSerialInput__, this );
        m_AnalogInputList.Add( PREVIEWTHEME__AnalogSerialInput__, PREVIEWTHEME );
        
        SFXSELECTED = new Crestron.Logos.SplusObjects.AnalogInput( SFXSELECTED__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SFXSELECTED__AnalogSerialInput__, SFXSELECTED );
        
        POLSELECTED = new Crestron.Logos.SplusObjects.AnalogInput( POLSELECTED__AnalogSerialInput__, this );
        m_AnalogInputList.Add( POLSELECTED__AnalogSerialInput__, POLSELECTED );
        
        SFXFILEITEMCOUNT = new Crestron.Logos.SplusObjects.AnalogOutput( SFXFILEITEMCOUNT__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SFXFILEITEMCOUNT__AnalogSerialOutput__, SFXFILEITEMCOUNT );
        
        // The one string input, created with a length argument of 100.
        XSIG = new Crestron.Logos.SplusObjects.StringInput( XSIG__AnalogSerialInput__, 100, this );
        m_StringInputList.Add( XSIG__AnalogSerialInput__, XSIG );
        
        THEMESXSIG = new Crestron.Logos.SplusObjects.StringOutput( THEMESXSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( THEMESXSIG__AnalogSerialOutput__, THEMESXSIG );
        
        SFXXSIG = new Crestron.Logos.SplusObjects.StringOutput( SFXXSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SFXXSIG__AnalogSerialOutput__, SFXXSIG );
        
        POLXSIG = new Crestron.Logos.SplusObjects.StringOutput( POLXSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( POLXSIG__AnalogSerialOutput__, POLXSIG );
        
        SFXTAGSIG = new Crestron.Logos.SplusObjects.StringOutput( SFXTAGSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SFXTAGSIG__AnalogSerialOutput__, SFXTAGSIG );
        
        SFXBUTTONSSIG = new Crestron.Logos.SplusObjects.StringOutput( SFXBUTTONSSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SFXBUTTONSSIG__AnalogSerialOutput__, SFXBUTTONSSIG );
        
        SFXTRIGGERBUTTONSSIG = new Crestron.Logos.SplusObjects.StringOutput( SFXTRIGGERBUTTONSSIG__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SFXTRIGGERBUTTONSSIG__AnalogSerialOutput__, SFXTRIGGERBUTTONSSIG );
        
        CURRENTTHEME = new Crestron.Logos.SplusObjects.StringOutput( CURRENTTHEME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( CURRENTTHEME__AnalogSerialOutput__, CURRENTTHEME );
        
        CURRENTTHEMEIMAGE = new Crestron.Logos.SplusObjects.StringOutput( CURRENTTHEMEIMAGE__AnalogSerialOutput__, this );
        m_StringOutputList.Add( CURRENTTHEMEIMAGE__AnalogSerialOutput__, CURRENTTHEMEIMAGE );
        
        CURRENTPROCESSORIP = new Crestron.Logos.SplusObjects.StringOutput( CURRENTPROCESSORIP__AnalogSerialOutput__, this );
        m_StringOutputList.Add( CURRENTPROCESSORIP__AnalogSerialOutput__, CURRENTPROCESSORIP );
        
        PREVIEWTHEMEIMAGE = new Crestron.Logos.SplusObjects.StringOutput( PREVIEWTHEMEIMAGE__AnalogSerialOutput__, this );
        m_StringOutputList.Add( PREVIEWTHEMEIMAGE__AnalogSerialOutput__, PREVIEWTHEMEIMAGE );
        
        PREVIEWTHEMENAME = new Crestron.Logos.SplusObjects.StringOutput( PREVIEWTHEMENAME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( PREVIEWTHEMENAME__AnalogSerialOutput__, PREVIEWTHEMENAME );
        
        POLNAME = new Crestron.Logos.SplusObjects.StringOutput( POLNAME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( POLNAME__AnalogSerialOutput__, POLNAME );
        
        
        // Each handler is wrapped in an InputChangeHandlerWrapper and added to its signal's push
        // or analog-change list.
        ILLUM1.OnDigitalPush.Add( new InputChangeHandlerWrapper( ILLUM1_OnPush_0, false ) );
        ILLUM2.OnDigitalPush.Add( new InputChangeHandlerWrapper( ILLUM2_OnPush_1, false ) );
        SFXCLEARTRIGGERS.OnDigitalPush.Add( new InputChangeHandlerWrapper( SFXCLEARTRIGGERS_OnPush_2, false ) );
        CLEARFILTERS.OnDigitalPush.Add( new InputChangeHandlerWrapper( CLEARFILTERS_OnPush_3, false ) );
        PLAYPOL.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAYPOL_OnPush_4, false ) );
        ENDOFSESSION.OnDigitalPush.Add( new InputChangeHandlerWrapper( ENDOFSESSION_OnPush_5, false ) );
        PREVIEWTHEME.OnAnalogChange.Add( new InputChangeHandlerWrapper( PREVIEWTHEME_OnChange_6, false ) );
        UPDATETHEMES.OnDigitalPush.Add( new InputChangeHandlerWrapper( UPDATETHEMES_OnPush_7, false ) );
        CHANGETHEME.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANGETHEME_OnPush_8, false ) );
        // Every element of an array gets the same handler, which tells them apart through
        // GetLastModifiedArrayIndex; each loop count matches its array's size.
        for( uint i = 0; i < 7; i++ )
            SFXTRIGGERS[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SFXTRIGGERS_OnPush_9, false ) );
            
        for( uint i = 0; i < 12; i++ )
            SFXMAINPAGEBTNS[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SFXMAINPAGEBTNS_OnPush_10, false ) );
            
        for( uint i = 0; i < 12; i++ )
            SFXBUTTONS[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SFXBUTTONS_OnPush_11, false ) );
            
        for( uint i = 0; i < 7; i++ )
            SFXTRIGGERBUTTONS[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SFXTRIGGERBUTTONS_OnPush_12, false ) );
            
        POLSELECTED.OnAnalogChange.Add( new InputChangeHandlerWrapper( POLSELECTED_OnChange_13, false ) );
        SFXSELECTED.OnAnalogChange.Add( new InputChangeHandlerWrapper( SFXSELECTED_OnChange_14, false ) );
        for( uint i = 0; i < 20; i++ )
            TAGTOGGLEBUTTONS[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( TAGTOGGLEBUTTONS_OnPush_15, false ) );

        
        // The attribute list is populated before the structure is assigned to the base class's
        // NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
   /// <summary>
   /// Passes the instance name, reference ID and string encoding to the base class; the signals are
   /// built later, in LogosSplusInitialize.
   /// </summary>
   public UserModuleClass_LC_PELVIREL_AUDIOCONTROLLER_ILLUM ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) 
    {
        
    }
    
    /// <summary>
    /// Returns 1 when the object is null and 0 otherwise, as an integer rather than a bool.
    /// </summary>
    public int IsNull( object obj ) { if( obj != null ) return 0; return 1; }
    
    
}

}
