// Stand-in for the control processor's SIMPL+ runtime: the module base class and its signals.
// The host side is SetAnalogInput, SetSerialInput and the two OutputDriven events on SplusObject;
// handlers run on the caller's thread.
using System;
using System.Collections.Generic;
using Amib.Threading.Internal;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public class SplusObject
    {
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        readonly string _instanceName;
        SplusExecutionContext _context;

        public SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType )
        {
            _instanceName = InstanceName;
        }

        /// <summary>Output join and the value driven on it, each time the module drives one.</summary>
        public event Action<uint, ushort> AnalogOutputDriven;
        public event Action<uint, string> SerialOutputDriven;

        public void SetAnalogInput( uint join, ushort value ) { m_AnalogInputList[join].Set( value ); }

        public void SetSerialInput( uint join, string text ) { m_StringInputList[join].Set( text ); }

        internal void DriveAnalog( uint join, ushort value ) { AnalogOutputDriven?.Invoke( join, value ); }

        internal void DriveSerial( uint join, string text ) { SerialOutputDriven?.Invoke( join, text ); }

        public virtual void LogosSplusInitialize() {}

        public virtual void LogosSimplSharpInitialize() {}

        public virtual object FunctionMain( object __obj__ ) { return __obj__; }

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return _context = new SplusExecutionContext(); }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return _context = new SplusExecutionContext(); }

        /// <summary>
        /// Reports the failure with the module's source line on standard error.
        /// </summary>
        protected void ObjectCatchHandler( Exception e )
        {
            Console.Error.WriteLine( "{0}: line {1}: {2}", _instanceName, _context?.SourceCodeLine, e );
        }

        protected void ObjectFinallyHandler( SignalEventArgs args ) { _context = null; }

        protected void ObjectFinallyHandler() { _context = null; }

        /// <summary>
        /// The host calls FunctionMain only after both initialize calls have returned.
        /// </summary>
        protected void WaitForInitializationComplete() {}

        protected void MakeString( StringOutput output, string format, object[] args ) { output.UpdateValue( string.Format( format, args ) ); }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
        public SignalEventArgs( int arrayIndex ) { ArrayIndex = arrayIndex; }

        /// <summary>1-based index of the changed element in its InOutArray.</summary>
        public int ArrayIndex { get; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly SmartThreadSPLUSGLobalEventHandler _handler;

        public InputChangeHandlerWrapper( SmartThreadSPLUSGLobalEventHandler handler, bool flag ) { _handler = handler; }

        internal void Run( SignalEventArgs args ) { _handler( args ); }
    }

    /// <summary>
    /// An ANALOG_INPUT; in an InOutArray, number and arrayBase give its 1-based index.
    /// </summary>
    public class AnalogInput
    {
        readonly int _arrayIndex;

        public AnalogInput( uint number, SplusObject owner ) : this( number, number, owner ) {}

        public AnalogInput( uint number, uint arrayBase, SplusObject owner ) { _arrayIndex = (int)( number - arrayBase ) + 1; }

        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();

        public ushort UshortValue { get; private set; }

        internal void Set( ushort value )
        {
            UshortValue = value;
            foreach ( InputChangeHandlerWrapper handler in OnAnalogChange )
                handler.Run( new SignalEventArgs( _arrayIndex ) );
        }
    }

    public class AnalogOutput
    {
        readonly uint _number;
        readonly SplusObject _owner;

        public AnalogOutput( uint number, SplusObject owner ) { _number = number; _owner = owner; }

        public ushort Value { set { _owner.DriveAnalog( _number, value ); } }
    }

    /// <summary>
    /// A string that keeps at most its declared length.
    /// </summary>
    public class CrestronString
    {
        readonly int _maxLength;

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) { _maxLength = maxLength; }

        public string Value { get; private set; } = "";

        public void UpdateValue( string value ) { Value = value.Length > _maxLength ? value.Substring( 0, _maxLength ) : value; }
    }

    /// <summary>
    /// A STRING_INPUT: each value from the program replaces its contents, cut to its length, and
    /// then its change handlers run.
    /// </summary>
    public class StringInput : CrestronString
    {
        public StringInput( uint number, int maxLength, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, maxLength, owner ) {}

        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new List<InputChangeHandlerWrapper>();

        internal void Set( string value )
        {
            UpdateValue( value );
            foreach ( InputChangeHandlerWrapper handler in OnSerialChange )
                handler.Run( new SignalEventArgs( 1 ) );
        }
    }

    public class StringOutput
    {
        readonly uint _number;
        readonly SplusObject _owner;

        public StringOutput( uint number, SplusObject owner ) { _number = number; _owner = owner; }

        public void UpdateValue( string value ) { _owner.DriveSerial( _number, value ); }
    }

    /// <summary>
    /// A 1-based array of signals, indexed 1 to size.
    /// </summary>
    public class InOutArray<T>
    {
        readonly T[] _items;

        public InOutArray( int size, SplusObject owner ) { _items = new T[size + 1]; }

        public T this[uint index] { get { return _items[index]; } set { _items[index] = value; } }

        public T this[int index] { get { return _items[index]; } set { _items[index] = value; } }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int index, bool isStruct, bool isNVRAM ) {}
    }

    /// <summary>
    /// Base of a module's NVRAM structure; these modules declare no fields in it.
    /// </summary>
    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) {}

        public void PopulateCustomAttributeList( bool isStructure ) {}
    }

    /// <summary>
    /// The module's socket settings; these modules open no sockets.
    /// </summary>
    public class SocketInfo
    {
        public bool ResolveHostName;

        public SocketInfo( int number, SplusObject owner ) {}
    }
}
