using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace PrireLin.Infrastructure.Helper
{
  /// <summary>
  /// A simple string-stack implementation
  /// </summary>
  public class StringStack : ICollection, ICloneable
  {
    /// <summary>
    /// The smallest capacity ever allocated; smaller requests are raised to this value.
    /// </summary>
    private const int DefaultCapacity = 10;
    
    /// <summary>
    /// Items are stored bottom to top: index 0 is the bottom and index _size - 1 is the top.
    /// </summary>
    private string[] _stringItems;
    private int _size;
    /// <summary>
    /// Incremented on every change so that open enumerators can detect the change and stop.
    /// </summary>
    private int _version;

    /// <summary>
    /// Creates an empty string stack or list.
    /// </summary>
    public StringStack()
      :this(DefaultCapacity)
    {
    }

    /// <summary>
    /// Creates a stack filled with provided collection
    /// </summary>
    public StringStack(ICollection collection)
      :this(collection.Count)
    {
      // Too late to help: collection.Count is read in the constructor chain first, so a null
      // collection throws NullReferenceException before this check runs.
      if(collection == null)
        throw new ArgumentNullException("collection");

      IEnumerator enumerator = collection.GetEnumerator();
      while(enumerator.MoveNext())
      {
        // Items are pushed in enumeration order, so the last enumerated item ends up on top; null
        // elements throw on ToString.
        Push(enumerator.Current.ToString());
      }
    }

    /// <summary>
    /// Creates a stack with initial capacity.
    /// </summary>
    public StringStack(int initialCapacity)
    {
      if(initialCapacity < 0)
        throw new ArgumentOutOfRangeException("initialCapacity");

      // For example, a request for 3 still allocates 10 slots.
      if(initialCapacity < DefaultCapacity)
        initialCapacity = DefaultCapacity; // Simple automatic capacity adaptation

      _stringItems = new string[initialCapacity];
      _size = 0;
      _version = 0;
    }

    /// <summary>
    /// Retrieves the number of elements in the stack.
    /// </summary>
    public virtual int Count
    {
      get { return _size; }
    }

    /// <summary>
    /// Indicates whether or not the stack is thread-safe.
    /// </summary>
    public virtual bool IsSynchronized
    {
      get { return false; }
    }

    /// <summary>
    /// Retrieves the object that can be used to synchronize access to the stack.
    /// </summary>
    public virtual object SyncRoot
    {
      get { return this; }
    }

    /// <summary>
    /// Retrieves a string at a certain zero-based index
    /// </summary>
    public string this[int index]
    {
      get
      {
        if(index < 0 || index >= _size)
          throw new ArgumentOutOfRangeException("index", "index has to be greater or equal to zero and below stack size!");

        return _stringItems[index];
      }
      set
      {
        if(index < 0 || index >= _size)
          throw new ArgumentOutOfRangeException("index", "index has to be greater or equal to zero and below stack size!");

        _stringItems[index] = value;
      }
    }

    /// <summary>
    /// Removes all objects from this stack.
    /// </summary>
    public virtual void Clear()
    {
      // Clears only the used slots so the stack no longer holds references to the removed strings.
      Array.Clear(_stringItems, 0, _size);
      _size = 0;
      _version++;
    }

    /// <summary>
    /// Creates a shallow copy of the stack.
    /// </summary>
    public virtual object Clone()
    {
      // The copy gets at least DefaultCapacity slots, and the strings themselves are shared rather
      // than copied.
      StringStack stack = new StringStack(_size);

      stack._size = _size;
      Array.Copy(_stringItems, 0, stack._stringItems, 0, _size);
      stack._version = _version;

      return stack;
    }

    /// <summary>
    /// Concatenates all elements of thistack, using the specified separator 
    /// between each element.
    /// </summary>
    /// <param name="seperator">
    /// The character to use as a separator. value is included in the returned
    /// string only if value has more than one element.
    /// </param>
    /// <returns>
    /// A string that consists of the elements in this stack
    /// delimited by the specified separator character.
    /// </returns>
    public virtual string Concatenate(char seperator)
    {
      return Concatenate(seperator.ToString(CultureInfo.InvariantCulture));
    }
    
    /// <summary>
    /// Concatenates all elements of thistack, using the specified separator 
    /// between each element.
    /// </summary>
    /// <param name="seperator">
    /// The string to use as a separator. Value is included in the returned
    /// string only if values has more than one element.
    /// </param>
    /// <returns>
    /// A string that consists of the elements in this stack
    /// delimited by the specified separator string.
    /// </returns>
    public virtual string Concatenate(string seperator)
    {
      StringBuilder sb = new StringBuilder();
      
      if(_size > 0) // Are there elements in this list?
      {
        // Iterate over list and append elements
        for(int i = 0; i < _size; i++)
        {
          sb.Append(_stringItems[i]);
          sb.Append(seperator);
        }
        // Remove last seperator
        sb.Remove(sb.Length - seperator.Length, seperator.Length);
      }
      return sb.ToString(); // return concatenated elements
    }

    /// <summary>
    /// Determines whether a string item is in the stack.
    /// </summary>
    /// <param name="stringItem">and object to locate in the string stack.</param> 
    /// <returns>true if obj is found in the stack; otherwise, false.</returns>
    public virtual bool Contains(string stringItem)
    {
      // Compares with string equality, so a null item matches a stored null.
      for(int i = _size - 1; i >= 0; i--)
        if(_stringItems[i] == stringItem)
          return true;

      return false;
    }

    /// <summary>
    /// Copies the stack to an existing one-dimensional array, starting at the specified array index.
    /// </summary>
    /// <param name="array">Instance of already available array to copy data to.</param>
    /// <param name="index">Starting position in target array to copy string stack items to.</param>
    public virtual void CopyTo(Array array, int index)
    {
      if(array == null)
        throw new ArgumentNullException("array");

      if(array.Rank != 1)
        throw new ArgumentException("Multi-dimensional arrays as target array are not supported!");

      if(index < 0)
        throw new ArgumentOutOfRangeException("index", "index has to be greater or equal to zero!");

      // For example, 3 items copied to index 2 need an array length of at least 5.
      if(array.Length - index < _size)
        throw new ArgumentException("Size of target array has to be greater or equal to this stack!");

      // Optimize for very simple copy
      if(array is String[])
      {
        String[] copyArray = (String[]) array;

        // Copies bottom first, so the top ends up last; CopyToReversed puts the top first.
        for(Int32 i = 0; i < _size; i++)
        {
          copyArray[index + i] = _stringItems[i];
        }
        return;
      }

      // Fallback to generic array type
      for(Int32 i = 0; i < _size; i++)
      {
        array.SetValue(_stringItems[i], index + i);
      }
    }

    /// <summary>
    /// Copies the stack to an existing one-dimensional array, starting at the specified array index.
    /// </summary>
    /// <param name="array">Instance of already available array to copy data to.</param>
    /// <param name="index">Starting position in target array to copy string stack items to.</param>
    public virtual void CopyToReversed(Array array, int index)
    {
      if(array == null)
        throw new ArgumentNullException("array");

      if(array.Rank != 1)
        throw new ArgumentException("Multi-dimensional arrays as target array are not supported!");

      if(index < 0)
        throw new ArgumentOutOfRangeException("index", "index has to be greater or equal to zero!");

      if(array.Length - index < _size)
        throw new ArgumentException("Size of target array has to be greater or equal to this stack!");

      // Optimize for very simple copy
      if(array is String[])
      {
        String[] copyArray = (String[])array;

        for(Int32 i = 0; i < _size; i++)
        {
          copyArray[index + i] = _stringItems[_size - i - 1];
        }
        return;
      }

      // Fallback to generic array type
      for(Int32 i = 0; i < _size; i++)
      {
        array.SetValue(_stringItems[_size - i - 1], index + i);
      }
    }

    /// <summary>
    /// Gets an <see cref="System.Collections.IEnumerator"/> that enumerates the elements of the stack.
    /// </summary>
    /// <returns>
    /// An <see cref="System.Collections.IEnumerator"/> used to enumerate the object that
    /// implements IEnumerable.
    /// </returns>
    public virtual IEnumerator GetEnumerator()
    {
      return new StringStackEnumerator(this);
    }

    /// <summary>
    /// Provides an <see cref="System.Collections.IEnumerator"/> implementation 
    /// for "StringStack elements enumerator".
    /// </summary>
    private sealed class StringStackEnumerator : IEnumerator, ICloneable
    {
      private readonly StringStack _stringStack;
      private int _index;
      private readonly int _version;
      private string _currentStringItem;
      
      internal StringStackEnumerator(StringStack stringStack)
      {
        _stringStack = stringStack;
        _version = _stringStack._version;
        // -2 means not started and -1 means finished; real positions are 0 or higher.
        _index = -2; // -2 means: Not started yet
        _currentStringItem = null;
      }

      public Object Current
      {
        get 
        {
          if(_index == -2) // Not started yet?
          {
            throw new InvalidOperationException("Enumeration nor started yet!" );
          }
          if(_index == -1) // Mark that we are at end!
          {
            throw new InvalidOperationException("Enumeration completely enumerated. Call Reset() to restart enmerating!" );
          }
          return _currentStringItem;
        }
      }

      /// <summary>
      /// Creates a shallow copy of the StringStackEnumerator.
      /// </summary>
      public object Clone()
      {
        return MemberwiseClone();
      }


      public bool MoveNext()
      {
        if(_version != _stringStack._version)
          throw new InvalidOperationException("Further enumerating not possible because the assigned StringStack has changed!");

        bool retVal = false; // returned to indicate if still elements are avaibele

        if(_index == -2) // was this enumerating just started?
        {
          // Enumeration runs from top to bottom, the same order in which Pop would return the
          // items.
          _index = _stringStack._size - 1;  // Start at the very end!
        }
        else
        {
          if(_index >= 0) // Still within range
          {
            // Once -1 is reached the index stays there, so repeated MoveNext calls keep returning
            // false.
            _index--;
          }
        }

        if(_index >= 0)
        {
          _currentStringItem = _stringStack[_index];
          retVal = true;
        }
        else
        {
          _currentStringItem = null;
        }

        return retVal;
      }

      public void Reset()
      {
        // Reset also fails once the stack has changed, so a new enumerator is needed afterwards.
        if(_version != _stringStack._version)
          throw new InvalidOperationException("Further enumerating not possible because the assigned StringStack has changed!");

        _index = -2; // Reset
        _currentStringItem = null;
      }
    }

    /// <summary>
    /// Returns the top object on the stack without removing it.
    /// </summary>
    public virtual string Peek()
    {
      if(_size == 0)
        throw new InvalidOperationException("Stack is empty!");

      return _stringItems[_size - 1];
    }

    /// <summary>
    /// Removes and returns the string item at the top of the stack.
    /// </summary>
    public virtual string Pop()
    {
      if(_size == 0)
        throw new InvalidOperationException("Stack is empty!");

      _version++;
      _size--;
      string retVal = _stringItems[_size];
      // Clears the freed slot so the array does not keep the popped string alive.
      _stringItems[_size] = null;

      return retVal;
    }

    /// <summary>
    /// Inserts an object at the top of the stack.
    /// </summary>
    public virtual void Push(string stringItem)
    {
      // Doubles the capacity when full, for example 10 to 20, so repeated pushes cost amortised
      // constant time.
      if(_size == _stringItems.Length)
      {
        string[] newArray = new string[2 * _stringItems.Length];
        System.Array.Copy(_stringItems, 0, newArray, 0, _size);
        _stringItems = newArray;
      }

      _stringItems[_size] = stringItem;
      _size++;
      _version++;
    }
    
    /// <summary>
    /// Copies the stack to a new array of string items.
    /// </summary>
    public virtual string[] ToArray()
    {
      string[] result = new string[_size];
      Array.Copy(_stringItems, result, _size);
      return result;
    }

    /// <summary>
    /// Copies the stack to a new array of string items in reverse order.
    /// </summary>
    public virtual string[] ToArrayReversed()
    {
      string[] result = new string[_size];
      
      // Puts the top of the stack at index 0.
      for(int i = 0; i < _size; i++)
        result[i] = _stringItems[_size - i - 1];

      return result;
    }
  }
}
