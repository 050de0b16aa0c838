using System.Collections;
using DynoScanCommon;

namespace DynoScan
{
  /// <summary>
  /// Stores the ConnectResult information.
  /// </summary>
  public class ConnectResult
  {
    public Vehicle.Make VehicleMake;
    public Vehicle.CommType VehicleCommType;
    /// <summary>
    /// Holds the Vehicle.VehicleTargetEcu value in effect when the result was added.
    /// </summary>
    public byte VehicleTargetEcu;
    public InterfaceType VehicleInterface;

    public ConnectResult() 
    {     
    }

    public ConnectResult(Vehicle.Make make, Vehicle.CommType commType, byte targetEcu, InterfaceType type)
    {
      VehicleMake = make;
      VehicleCommType = commType;
      VehicleTargetEcu = targetEcu;
      VehicleInterface = type;
    }
  }
  
  /// <summary>
  /// Stores the ConnectResult objects
  /// </summary>
  public class ConnectResultCollection : System.Collections.CollectionBase
  {   
    public int Add(ConnectResult data)
    {
      return List.Add(data);
    }

    public ConnectResult this[int idx]
    {
      // The cast throws if an element of another type was stored through the untyped IList.
      get { return (ConnectResult)((System.Collections.IList)this)[idx]; }
      set { ((System.Collections.IList)this)[idx] = value; }
    }
  }
}
