/*
 * Supplies a no-op implementation of ViewDataHandlerBase. Every overridden getter returns a fixed
 * constant (0, null, true or the type's default), and every setter and void method discards its
 * input. Load, persist, add and move calls all report success without touching any storage, while
 * Count stays 0, so callers get a handler that looks like an empty, locked, public view. No member
 * reads or writes instance state, so the calls can come in any order.
 */
using System;
using System.Runtime.CompilerServices;


namespace BraraRio.Browser
{
  /// <summary>
  /// Each member carries MethodImplOptions.NoInlining, which keeps the JIT from inlining these
  /// constant bodies into their callers.
  /// </summary>
  public class ViewDataHandlerDummy : ViewDataHandlerBase
  {
    View _view;
    int _currentIndex;

    /// <summary>
    /// The setter ignores the value, so reading back after a set still yields 0.
    /// </summary>
    public override int Identifier
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override Int32 UserId
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// The internal setter stores nothing, and the getter returns null whatever was assigned.
    /// </summary>
    public override string Key
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal set
      {
      }
    }

    /// <summary>
    /// Reports true regardless of what was assigned.
    /// </summary>
    public override bool IsPublic
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return true;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override string Configuration
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override Int32 UserIdCreated
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    /// <summary>
    /// Returns default(DateTime), which is DateTime.MinValue, and Updated below does the same.
    /// </summary>
    public override DateTime Created
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(DateTime);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override Int32 UserIdUpdated
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override DateTime Updated
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(DateTime);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override Int32 CopyFromID
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override string CopyFromName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    /// <summary>
    /// Always true, so code that checks the lock sees this view as locked even after false is
    /// assigned.
    /// </summary>
    public override bool IsLocked
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return true;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    /// <summary>
    /// Returns the enum value whose underlying number is 0, as VisibleLevel below also does.
    /// </summary>
    public override ViewSynchMode SynchMode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(ViewSynchMode);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    public override DataGrid.PermissionLevels VisibleLevel
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(DataGrid.PermissionLevels);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    /// <summary>
    /// There is nothing to clear, since no property holds state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ClearProperties()
    {
    }

    /// <summary>
    /// The id is discarded and no filter is applied.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetFilter(int id)
    {
    }

    /// <summary>
    /// Reports success without loading anything, and PersistData and AddNew below behave the same
    /// way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool LoadData()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool PersistData()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool AddNew()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Delete()
    {
    }

    /// <summary>
    /// Returns true without advancing any position, and MoveFirst below has an empty body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool MoveNext()
    {
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void MoveFirst()
    {
    }

    /// <summary>
    /// Always 0, which matches a view where no rows are ever loaded or added.
    /// </summary>
    public override int Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 0;
      }
    }
  }
}
