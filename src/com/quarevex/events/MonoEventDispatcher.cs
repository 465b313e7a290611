/*
 * Lets a MonoBehaviour take part in the event system by forwarding listener and dispatch calls to
 * an inner VGEventDispatcher. After Awake, listeners receive this component as the event's
 * currentTarget.
 */
using System;
using com.quarevex.data;
using UnityEngine;

namespace com.quarevex.events
{
  public class MonoEventDispatcher : MonoBehaviour, IEventDispatcher
  {
    private VGEventDispatcher _dispatcher = new VGEventDispatcher();

    void Awake()
    {
      if (_dispatcher == null)
      {
        _dispatcher = new VGEventDispatcher();
      }
      // Without this, events would report the inner dispatcher as currentTarget rather than this
      // component.
      _dispatcher.TargetOverride = this;
    }

    public void addEventListener( string type, Action<VGEvent> handler )
    {
      _dispatcher.addEventListener( type, handler );
    }

    public void removeEventListener( string type, Action<VGEvent> handler )
    {
      _dispatcher.removeEventListener( type, handler );
    }

    public virtual void dispatchEvent( VGEvent e )
    {
      _dispatcher.dispatchEvent( e );
    }
  }
}
