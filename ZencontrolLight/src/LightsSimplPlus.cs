/*
 * Connects a control program's signals to one SPlusLight object held in G_LIGHT. A push on any of
 * thirteen digital inputs calls one command on G_LIGHT, passing the current analog input values
 * where the command takes arguments. A change on the eight analog inputs resends a command only
 * when exactly one of SETARCLEVEL, SETCOLOUR or SETCOLOURTEMP is high. In the other direction,
 * FunctionMain gives G_LIGHT six callbacks that copy reported values onto the matching analog
 * outputs, then calls Initialise with the PARENTID and ADDRESS parameters. LogosSplusInitialize
 * builds and registers the signals and handlers, and LogosSimplSharpInitialize creates the G_LIGHT
 * that FunctionMain and every input handler dereference.
 */
using Amib.Threading;
using System;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_ZENCONTROL_LIGHT__ZENVATIX__V1_00
{
    /// <summary>
    /// Each instance drives one light: its own signals, its own two parameters and its own G_LIGHT.
    /// The only state shared between handlers is the live values on the input signals and G_LIGHT
    /// itself.
    /// </summary>
    public class UserModuleClass_ZENCONTROL_LIGHT__ZENVATIX__V1_00 : SplusObject
    {
        /// <summary>
        /// Static, so every instance of this module in the program shares this one critical section
        /// rather than getting its own.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// The digital input keys run 0 to 12 with no gaps. Each constant is the signal's position,
        /// used both to construct the DigitalInput and as its key in m_DigitalInputList. Changing a
        /// value moves which physical input the handler listens to.
        /// </summary>
        private const uint SETOFF__DigitalInput__ = 0;
        private const uint SETMAX__DigitalInput__ = 1;
        private const uint SETMIN__DigitalInput__ = 2;
        private const uint ONSTEPUP__DigitalInput__ = 3;
        private const uint STEPDOWNOFF__DigitalInput__ = 4;
        private const uint STEPUP__DigitalInput__ = 5;
        private const uint STEPDOWN__DigitalInput__ = 6;
        private const uint FADETOOFF__DigitalInput__ = 7;
        private const uint FADETOMAX__DigitalInput__ = 8;
        private const uint FADETOMIN__DigitalInput__ = 9;
        private const uint SETARCLEVEL__DigitalInput__ = 10;
        private const uint SETCOLOUR__DigitalInput__ = 11;
        private const uint SETCOLOURTEMP__DigitalInput__ = 12;
        /// <summary>
        /// Analog input keys 0 to 7 are a separate key space from the digital ones, so reusing 0
        /// here does not collide with SETOFF. Keys 1 to 6 appear in the same order as the SetColour
        /// arguments after the level.
        /// </summary>
        private const uint ARCLEVEL__POUND____AnalogSerialInput__ = 0;
        private const uint RED__POUND____AnalogSerialInput__ = 1;
        private const uint GREEN__POUND____AnalogSerialInput__ = 2;
        private const uint BLUE__POUND____AnalogSerialInput__ = 3;
        private const uint WHITE__POUND____AnalogSerialInput__ = 4;
        private const uint AMBER__POUND____AnalogSerialInput__ = 5;
        private const uint FREECOLOUR__POUND____AnalogSerialInput__ = 6;
        private const uint COLOURTEMPKELVIN__POUND____AnalogSerialInput__ = 7;
        /// <summary>
        /// Output keys 0 to 7 mirror the analog input keys one for one, so ARCLEVELFB at 0 pairs
        /// with ARCLEVEL at 0, and so on through COLOURTEMPKELVINFB at 7.
        /// </summary>
        private const uint ARCLEVELFB__POUND____AnalogSerialOutput__ = 0;
        private const uint REDFB__POUND____AnalogSerialOutput__ = 1;
        private const uint GREENFB__POUND____AnalogSerialOutput__ = 2;
        private const uint BLUEFB__POUND____AnalogSerialOutput__ = 3;
        private const uint WHITEFB__POUND____AnalogSerialOutput__ = 4;
        private const uint AMBERFB__POUND____AnalogSerialOutput__ = 5;
        private const uint FREECOLOURFB__POUND____AnalogSerialOutput__ = 6;
        private const uint COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__ = 7;
        /// <summary>
        /// Parameter keys start at 10 and 11 instead of 0. They are used only as keys into
        /// m_ParameterList. Both are read once, in FunctionMain, as the arguments to
        /// G_LIGHT.Initialise.
        /// </summary>
        private const uint PARENTID__Parameter__ = 10;
        private const uint ADDRESS__Parameter__ = 11;
        
        /// <summary>
        /// SETARCLEVEL, SETCOLOUR and SETCOLOURTEMP do two jobs. A push sends a command, and their
        /// held high or low state selects which command the analog change handlers resend.
        /// </summary>
        DigitalInput SETOFF;
        DigitalInput SETMAX;
        DigitalInput SETMIN;
        DigitalInput ONSTEPUP;
        DigitalInput STEPDOWNOFF;
        DigitalInput STEPUP;
        DigitalInput STEPDOWN;
        DigitalInput FADETOOFF;
        DigitalInput FADETOMAX;
        DigitalInput FADETOMIN;
        DigitalInput SETARCLEVEL;
        DigitalInput SETCOLOUR;
        DigitalInput SETCOLOURTEMP;
        /// <summary>
        /// ARCLEVEL feeds all three level-carrying commands: SetArcLevel, SetColour as the first
        /// argument and SetColourTemp as the first argument. A change to it can therefore trigger
        /// any of the three, depending on the mode inputs.
        /// </summary>
        AnalogInput ARCLEVEL__POUND__;
        AnalogInput RED__POUND__;
        AnalogInput GREEN__POUND__;
        AnalogInput BLUE__POUND__;
        AnalogInput WHITE__POUND__;
        AnalogInput AMBER__POUND__;
        AnalogInput FREECOLOUR__POUND__;
        AnalogInput COLOURTEMPKELVIN__POUND__;
        /// <summary>
        /// These outputs are written only by the callback methods that G_LIGHT invokes, never by
        /// the input handlers. They therefore show what G_LIGHT reports, not what was last
        /// requested.
        /// </summary>
        AnalogOutput ARCLEVELFB__POUND__;
        AnalogOutput REDFB__POUND__;
        AnalogOutput GREENFB__POUND__;
        AnalogOutput BLUEFB__POUND__;
        AnalogOutput WHITEFB__POUND__;
        AnalogOutput AMBERFB__POUND__;
        AnalogOutput FREECOLOURFB__POUND__;
        AnalogOutput COLOURTEMPKELVINFB__POUND__;
        /// <summary>
        /// Read as ushort values and passed unchanged to Initialise. Nothing reads them again after
        /// FunctionMain.
        /// </summary>
        UShortParameter PARENTID;
        UShortParameter ADDRESS;
        /// <summary>
        /// Created in LogosSimplSharpInitialize and not replaced afterwards. Every push and change
        /// handler calls into it without a null check, so it must exist before any input event is
        /// handled.
        /// </summary>
        Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusLight G_LIGHT;
        /// <summary>
        /// Built in LogosSplusInitialize and handed to the base class through NVRAM. Its structure
        /// type declares no members of its own.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Every push handler follows the same pattern: cast the event argument, open an execution
        /// context, make one call on G_LIGHT, route any exception to ObjectCatchHandler and always
        /// close with ObjectFinallyHandler. A fault inside G_LIGHT therefore ends at this handler
        /// rather than escaping to the signal source.
        /// </summary>
        object SETMAX_OnPush_0 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                // Paired with the ObjectFinallyHandler call in finally, which receives the same
                // event. Because it sits in finally, the close runs on success and after a caught
                // exception alike.
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 90;
                
                // Takes no arguments, so the analog inputs' current values play no part in this
                // command.
                G_LIGHT  .SetMax () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Bound to SETOFF at registration. The numeric suffixes of the handler names do not follow
        /// the order of the digital input constants: SETOFF is key 0 but handler 1.
        /// </summary>
        object SETOFF_OnPush_1 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 95;
                
                G_LIGHT  .SetOff () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on SETMIN calls SetMin with no arguments and nothing else.
        /// </summary>
        object SETMIN_OnPush_2 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 100;
                
                G_LIGHT  .SetMin () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on ONSTEPUP calls OnStepUp, a separate method from the one the STEPUP handler
        /// calls.
        /// </summary>
        object ONSTEPUP_OnPush_3 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 105;
                
                G_LIGHT  .OnStepUp () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on STEPDOWNOFF calls StepDownOff, a separate method from the one the STEPDOWN
        /// handler calls.
        /// </summary>
        object STEPDOWNOFF_OnPush_4 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 110;
                
                G_LIGHT  .StepDownOff () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Fires once per push. Nothing here repeats while the input is held, so each step command
        /// needs a new push.
        /// </summary>
        object STEPUP_OnPush_5 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 115;
                
                G_LIGHT  .StepUp () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on STEPDOWN calls StepDown with no arguments.
        /// </summary>
        object STEPDOWN_OnPush_6 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 120;
                
                G_LIGHT  .StepDown () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Unlike the analog change handler, a push here does not check SETCOLOUR or SETCOLOURTEMP.
        /// It sends the level whatever the other mode inputs hold.
        /// </summary>
        object SETARCLEVEL_OnPush_7 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 125;
                
                // Reads the value held on ARCLEVEL at the moment of the push. For example, with
                // ARCLEVEL at 128 when SETARCLEVEL goes high, SetArcLevel receives 128.
                G_LIGHT  .SetArcLevel ( (ushort)( ARCLEVEL__POUND__  .UshortValue )) ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push sends a full colour snapshot from the current analog inputs, regardless of the
        /// other mode inputs.
        /// </summary>
        object SETCOLOUR_OnPush_8 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 130;
                
                // The argument order is level, red, green, blue, white, amber, free colour, which
                // matches analog keys 0 to 6. Any input not driven holds its last value, which is
                // sent as it stands.
                G_LIGHT  .SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue)) ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push sends the current ARCLEVEL and COLOURTEMPKELVIN values together. The colour
        /// channel inputs are ignored.
        /// </summary>
        object SETCOLOURTEMP_OnPush_9 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 135;
                
                // Pairs the level with the Kelvin input. For example, ARCLEVEL at 200 and
                // COLOURTEMPKELVIN at 3000 give SetColourTemp(200, 3000).
                G_LIGHT  .SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue)) ; 
                
                } 
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on FADETOOFF calls FadeToOff with no arguments.
        /// </summary>
        object FADETOOFF_OnPush_10 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 140;
                
                G_LIGHT  .FadeToOff () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on FADETOMAX calls FadeToMax with no arguments.
        /// </summary>
        object FADETOMAX_OnPush_11 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 145;
                
                G_LIGHT  .FadeToMax () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// A push on FADETOMIN calls FadeToMin with no arguments.
        /// </summary>
        object FADETOMIN_OnPush_12 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 150;
                
                G_LIGHT  .FadeToMin () ; 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Runs on every change of ARCLEVEL and resends whichever command the mode inputs select,
        /// so sliding the level while in colour or colour temperature mode also resends the colour
        /// or Kelvin values.
        /// </summary>
        object ARCLEVEL__POUND___OnChange_13 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 155;
                
                // True only for the pattern SETARCLEVEL 1, SETCOLOUR 0, SETCOLOURTEMP 0. The
                // nested TestForTrue and BoolToInt calls amount to a plain AND of the three
                // comparisons.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 1) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) )) ) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) )) ) )) ) 
                    { 
                    __SignalEventArg__.SourceCodeLine = 157;
                    G_LIGHT  .SetArcLevel ( (ushort)( ARCLEVEL__POUND__  .UshortValue )) ; 
                    } 
                
                else 
                    {__SignalEventArg__.SourceCodeLine = 159;
                    // Reached only when the first pattern failed. It matches SETARCLEVEL 0,
                    // SETCOLOUR 1, SETCOLOURTEMP 0.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 1) )) ) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) )) ) )) ) 
                        { 
                        __SignalEventArg__.SourceCodeLine = 161;
                        G_LIGHT  .SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue)) ; 
                        } 
                    
                    else 
                        {__SignalEventArg__.SourceCodeLine = 163;
                        // If two or more mode inputs are high, or none is, all three tests fail
                        // and the change is dropped. For example, with SETARCLEVEL and SETCOLOUR
                        // both at 1, moving ARCLEVEL from 50 to 60 sends nothing.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) )) ) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 1) )) ) )) ) 
                            {
                            __SignalEventArg__.SourceCodeLine = 165;
                            G_LIGHT  .SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue)) ; 
                            }
                        
                        }
                    
                    }
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Registered on six inputs: RED, GREEN, BLUE, WHITE, AMBER and FREECOLOUR. A change to any
        /// one of them resends all seven SetColour values.
        /// </summary>
        object RED__POUND___OnChange_14 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 171;
                
                // Only colour mode passes here. In level-only or colour-temperature mode a colour
                // channel change is dropped.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 1) )) ) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) )) ) )) ) 
                    { 
                    __SignalEventArg__.SourceCodeLine = 173;
                    // Worked case: SETCOLOUR alone high, ARCLEVEL 255, RED 10 and BLUE 30, with
                    // GREEN changing to 200 and the rest at 0. The call becomes SetColour(255, 10,
                    // 200, 30, 0, 0, 0).
                    G_LIGHT  .SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue)) ; 
                    } 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
        /// <summary>
        /// Only colour-temperature mode passes the test. A Kelvin change in any other mode sends
        /// nothing.
        /// </summary>
        object COLOURTEMPKELVIN__POUND___OnChange_15 ( Object __EventInfo__ )
            { SignalEventArgs __cEvent__ = (SignalEventArgs) __EventInfo__; 
            try {
                SplusExecutionContext __SignalEventArg__ = SplusThreadStartCode( __cEvent__);
                __SignalEventArg__.SourceCodeLine = 179;
                
                // Requires exactly the pattern SETARCLEVEL 0, SETCOLOUR 0, SETCOLOURTEMP 1.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt ( (Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) )) ) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 1) )) ) )) ) 
                    { 
                    __SignalEventArg__.SourceCodeLine = 181;
                    G_LIGHT  .SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue)) ; 
                    } 
                
                }
            
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler (__cEvent__); }
            return this;
            
        }
        
    /// <summary>
    /// Invoked by G_LIGHT through the LevelUpdated delegate assigned in FunctionMain. It has no
    /// catch, so an exception raised in here reaches whatever code invoked the delegate.
    /// </summary>
    public void ONLEVELUPDATED ( ushort LEVEL )
        {
        try
        {
            // Opens the context for a call arriving from library code rather than from a signal
            // event. It is closed by the argument-free ObjectFinallyHandler in finally.
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 187;
            // The reported level goes straight to the output, with no range change, so a ushort
            // from 0 to 65535 is shown as received.
            ARCLEVELFB__POUND__  .Value = (ushort) ( LEVEL ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// The three channels arrive together in one call and are written in red, green, blue order.
    /// Receivers on the signal side can briefly see red updated before green and blue.
    /// </summary>
    public void ONRGBUPDATED ( ushort RED , ushort GREEN , ushort BLUE )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 192;
            REDFB__POUND__  .Value = (ushort) ( RED ) ; 
            __context__.SourceCodeLine = 193;
            GREENFB__POUND__  .Value = (ushort) ( GREEN ) ; 
            __context__.SourceCodeLine = 194;
            BLUEFB__POUND__  .Value = (ushort) ( BLUE ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// White is reported on its own delegate, separate from the RGB triple, so it can update
    /// without touching REDFB, GREENFB or BLUEFB.
    /// </summary>
    public void ONWHITEUPDATED ( ushort WHITE )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 199;
            WHITEFB__POUND__  .Value = (ushort) ( WHITE ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// Amber is reported on its own delegate and writes only AMBERFB.
    /// </summary>
    public void ONAMBERUPDATED ( ushort AMBER )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 204;
            AMBERFB__POUND__  .Value = (ushort) ( AMBER ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// Free colour is reported on its own delegate and writes only FREECOLOURFB.
    /// </summary>
    public void ONFREECOLOURUPDATED ( ushort FREECOLOUR )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 209;
            FREECOLOURFB__POUND__  .Value = (ushort) ( FREECOLOUR ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// The Kelvin value is written as given. COLOURTEMPKELVINFB follows G_LIGHT's report, not the
    /// COLOURTEMPKELVIN input.
    /// </summary>
    public void ONCOLOURTEMPUPDATED ( ushort KELVIN )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 214;
            COLOURTEMPKELVINFB__POUND__  .Value = (ushort) ( KELVIN ) ; 
            
            }
            
            finally
        {
            ObjectFinallyHandler();
            }
            
            }
            
    /// <summary>
    /// Wires the six feedback callbacks into G_LIGHT, then initialises it. Any exception goes to
    /// ObjectCatchHandler, and the finally close runs either way.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        {
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 223;
            // All six delegates are set before Initialise. Moving Initialise above these lines
            // could let updates G_LIGHT raises during initialisation be missed, because their
            // delegates would not yet be assigned. Each one is assigned with =, so a second
            // assignment replaces the first.
            G_LIGHT  .LevelUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONLEVELUPDATED ) ;
            __context__.SourceCodeLine = 224;
            G_LIGHT  .RgbUpdated  = new Zenvatix.SimplSharp.Zencontrol.RgbUShortDelegate( ONRGBUPDATED ) ;
            __context__.SourceCodeLine = 225;
            G_LIGHT  .WhiteUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONWHITEUPDATED ) ;
            __context__.SourceCodeLine = 226;
            G_LIGHT  .AmberUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONAMBERUPDATED ) ;
            __context__.SourceCodeLine = 227;
            G_LIGHT  .FreeColourUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONFREECOLOURUPDATED ) ;
            __context__.SourceCodeLine = 228;
            G_LIGHT  .ColourTempUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONCOLOURTEMPUPDATED ) ;
            __context__.SourceCodeLine = 229;
            // The first call that passes the parameters. For example, PARENTID 1 and ADDRESS 5
            // become Initialise(1, 5).
            G_LIGHT  .Initialise ( (ushort)( PARENTID  .Value ) , (ushort)( ADDRESS  .Value )) ; 
            
            
            }
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally
        {
            ObjectFinallyHandler();
            }
            // Hands back the object it was given, unchanged.
            return __obj__;
            
            }
            
    /// <summary>
    /// Returns an int rather than a bool: 1 for null, 0 for anything else.
    /// </summary>
    public int IsNull( object obj )
        {
        
        if ( obj == null )
            { 
            return 1; 
            }
            
        return 0;
        }
        
    /// <summary>
    /// Builds every signal, adds each to its framework list under its key constant, then attaches
    /// handlers. The signals must exist before their handlers are attached, so this order matters.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        // Created first so it can be handed to the base class at the end through NVRAM.
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Each DigitalInput is built with its key constant and then added under that same key. A
        // mismatch between the two would file the signal under the wrong position.
        SETOFF  = new DigitalInput( SETOFF__DigitalInput__, this );
        m_DigitalInputList.Add( SETOFF__DigitalInput__, SETOFF );
        
        SETMAX  = new DigitalInput( SETMAX__DigitalInput__, this );
        m_DigitalInputList.Add( SETMAX__DigitalInput__, SETMAX );
        
        SETMIN  = new DigitalInput( SETMIN__DigitalInput__, this );
        m_DigitalInputList.Add( SETMIN__DigitalInput__, SETMIN );
        
        ONSTEPUP  = new DigitalInput( ONSTEPUP__DigitalInput__, this );
        m_DigitalInputList.Add( ONSTEPUP__DigitalInput__, ONSTEPUP );
        
        STEPDOWNOFF  = new DigitalInput( STEPDOWNOFF__DigitalInput__, this );
        m_DigitalInputList.Add( STEPDOWNOFF__DigitalInput__, STEPDOWNOFF );
        
        STEPUP  = new DigitalInput( STEPUP__DigitalInput__, this );
        m_DigitalInputList.Add( STEPUP__DigitalInput__, STEPUP );
        
        STEPDOWN  = new DigitalInput( STEPDOWN__DigitalInput__, this );
        m_DigitalInputList.Add( STEPDOWN__DigitalInput__, STEPDOWN );
        
        FADETOOFF  = new DigitalInput( FADETOOFF__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOOFF__DigitalInput__, FADETOOFF );
        
        FADETOMAX  = new DigitalInput( FADETOMAX__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOMAX__DigitalInput__, FADETOMAX );
        
        FADETOMIN  = new DigitalInput( FADETOMIN__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOMIN__DigitalInput__, FADETOMIN );
        
        SETARCLEVEL  = new DigitalInput( SETARCLEVEL__DigitalInput__, this );
        m_DigitalInputList.Add( SETARCLEVEL__DigitalInput__, SETARCLEVEL );
        
        SETCOLOUR  = new DigitalInput( SETCOLOUR__DigitalInput__, this );
        m_DigitalInputList.Add( SETCOLOUR__DigitalInput__, SETCOLOUR );
        
        SETCOLOURTEMP  = new DigitalInput( SETCOLOURTEMP__DigitalInput__, this );
        m_DigitalInputList.Add( SETCOLOURTEMP__DigitalInput__, SETCOLOURTEMP );
        
        // Analog inputs go into m_AnalogInputList, a separate list, which is why their keys can
        // start again at 0.
        ARCLEVEL__POUND__ = new AnalogInput( ARCLEVEL__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( ARCLEVEL__POUND____AnalogSerialInput__, ARCLEVEL__POUND__ );
        
        RED__POUND__ = new AnalogInput( RED__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( RED__POUND____AnalogSerialInput__, RED__POUND__ );
        
        GREEN__POUND__ = new AnalogInput( GREEN__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( GREEN__POUND____AnalogSerialInput__, GREEN__POUND__ );
        
        BLUE__POUND__ = new AnalogInput( BLUE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( BLUE__POUND____AnalogSerialInput__, BLUE__POUND__ );
        
        WHITE__POUND__ = new AnalogInput( WHITE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( WHITE__POUND____AnalogSerialInput__, WHITE__POUND__ );
        
        AMBER__POUND__ = new AnalogInput( AMBER__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( AMBER__POUND____AnalogSerialInput__, AMBER__POUND__ );
        
        FREECOLOUR__POUND__ = new AnalogInput( FREECOLOUR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( FREECOLOUR__POUND____AnalogSerialInput__, FREECOLOUR__POUND__ );
        
        COLOURTEMPKELVIN__POUND__ = new AnalogInput( COLOURTEMPKELVIN__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( COLOURTEMPKELVIN__POUND____AnalogSerialInput__, COLOURTEMPKELVIN__POUND__ );
        
        // Outputs are registered here but written only by the G_LIGHT callbacks defined above.
        ARCLEVELFB__POUND__ = new AnalogOutput( ARCLEVELFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( ARCLEVELFB__POUND____AnalogSerialOutput__, ARCLEVELFB__POUND__ );
        
        REDFB__POUND__ = new AnalogOutput( REDFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( REDFB__POUND____AnalogSerialOutput__, REDFB__POUND__ );
        
        GREENFB__POUND__ = new AnalogOutput( GREENFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( GREENFB__POUND____AnalogSerialOutput__, GREENFB__POUND__ );
        
        BLUEFB__POUND__ = new AnalogOutput( BLUEFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BLUEFB__POUND____AnalogSerialOutput__, BLUEFB__POUND__ );
        
        WHITEFB__POUND__ = new AnalogOutput( WHITEFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( WHITEFB__POUND____AnalogSerialOutput__, WHITEFB__POUND__ );
        
        AMBERFB__POUND__ = new AnalogOutput( AMBERFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AMBERFB__POUND____AnalogSerialOutput__, AMBERFB__POUND__ );
        
        FREECOLOURFB__POUND__ = new AnalogOutput( FREECOLOURFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( FREECOLOURFB__POUND____AnalogSerialOutput__, FREECOLOURFB__POUND__ );
        
        COLOURTEMPKELVINFB__POUND__ = new AnalogOutput( COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__, COLOURTEMPKELVINFB__POUND__ );
        
        // Both parameters are registered under keys 10 and 11. FunctionMain reads their Value to
        // call Initialise.
        PARENTID = new UShortParameter( PARENTID__Parameter__, this );
        m_ParameterList.Add( PARENTID__Parameter__, PARENTID );
        
        ADDRESS = new UShortParameter( ADDRESS__Parameter__, this );
        m_ParameterList.Add( ADDRESS__Parameter__, ADDRESS );
        
        // Every digital input gets a push handler and none gets a release handler, so letting go
        // of any input sends nothing.
        SETMAX.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETMAX_OnPush_0, false ) );
        SETOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETOFF_OnPush_1, false ) );
        SETMIN.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETMIN_OnPush_2, false ) );
        ONSTEPUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( ONSTEPUP_OnPush_3, false ) );
        STEPDOWNOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( STEPDOWNOFF_OnPush_4, false ) );
        STEPUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( STEPUP_OnPush_5, false ) );
        STEPDOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( STEPDOWN_OnPush_6, false ) );
        SETARCLEVEL.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETARCLEVEL_OnPush_7, false ) );
        SETCOLOUR.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETCOLOUR_OnPush_8, false ) );
        SETCOLOURTEMP.OnDigitalPush.Add( new InputChangeHandlerWrapper( SETCOLOURTEMP_OnPush_9, false ) );
        FADETOOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( FADETOOFF_OnPush_10, false ) );
        FADETOMAX.OnDigitalPush.Add( new InputChangeHandlerWrapper( FADETOMAX_OnPush_11, false ) );
        FADETOMIN.OnDigitalPush.Add( new InputChangeHandlerWrapper( FADETOMIN_OnPush_12, false ) );
        // ARCLEVEL gets its own change handler because it must test all three modes. The colour
        // channels share one handler that tests colour mode only.
        ARCLEVEL__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( ARCLEVEL__POUND___OnChange_13, false ) );
        RED__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        // GREEN reuses the RED handler, and so do BLUE, WHITE, AMBER and FREECOLOUR below.
        // Whichever channel changed, the handler reads all seven inputs fresh, so it does not need
        // to know which one fired.
        GREEN__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        BLUE__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        WHITE__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        AMBER__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        FREECOLOUR__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RED__POUND___OnChange_14, false ) );
        COLOURTEMPKELVIN__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( COLOURTEMPKELVIN__POUND___OnChange_15, false ) );
        // Called after all signals and handlers are registered, on the structure that is then
        // assigned to NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Assigns the structure built above to the base class's NVRAM.
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Separate from LogosSplusInitialize. It only creates G_LIGHT, which FunctionMain then
    /// dereferences without a null check.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
        // One fresh object per module instance, so two modules with different ADDRESS values never
        // share a light object.
        G_LIGHT  = new Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusLight();
        
    }
    
    /// <summary>
    /// An empty structure that inherits all of its behaviour from SplusStructureBase.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
     /// <summary>
     /// Passes the instance name, reference id and string encoding straight to the base class and
     /// does nothing else.
     /// </summary>
     public UserModuleClass_ZENCONTROL_LIGHT__ZENVATIX__V1_00 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
     
     

/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool. These are declared with
/// new rather than override, so a call made through a CEvent-typed reference reaches the base
/// methods and gets a bool.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    /// <summary>
    /// Forwards to the base Close with no extra work.
    /// </summary>
    public new void Close() { base.Close(); }
    
    
    /// <summary>
    /// Returns 1 when the base Reset reports success and 0 otherwise.
    /// </summary>
    public new int Reset()
    {    
        if(base.Reset())
            
        { 
            return 1; 
        } else
        
        {
            return 0;
        }
    }
        
    
    
    /// <summary>
    /// Returns 1 when the base Set reports success and 0 otherwise.
    /// </summary>
    public new int Set()
    {    
        if(base.Set())
            
        { 
            return 1; 
        } else
        
        {
            return 0;
        }
    }
        
    
    
    /// <summary>
    /// Returns 1 if the base Wait succeeds within timeOutInMs milliseconds and 0 if it returns
    /// false.
    /// </summary>
    public new int Wait( int timeOutInMs )
    {
        if(base.Wait( timeOutInMs ))
        {  
            return 1; 
        } else
        
        {
            return 0;
        }
    }
    }
    
    /// <summary>
    /// Wraps CMutex in the same way. It hides the base members with new and turns the bool from
    /// WaitForMutex into 1 or 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public new void Close() { base.Close(); }
        
        
        /// <summary>
        /// Forwards directly to the base ReleaseMutex and returns nothing.
        /// </summary>
        public new void ReleaseMutex()
        {
            base.ReleaseMutex();
            
        }
        
        
        /// <summary>
        /// Returns 1 when the base WaitForMutex returns true and 0 otherwise.
        /// </summary>
        public new int WaitForMutex()
        {
            if(base.WaitForMutex())
            { 
                return 1; 
            } else
            {
                return 0;
            }
        }
        
    }
}

}
