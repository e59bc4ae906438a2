/*
 * Relays the three phases of a pointer drag to whoever subscribes, passing the screen coordinates
 * and a bag of named properties. Each Trigger method raises its matching event, and does nothing
 * when no handler is attached.
 */
using System;
using System.Collections.Generic;

namespace BattelstarDistenyUI.Models;
public class DragDropService
{
    public event Action<double,double,Dictionary<string,object>> OnDragStart;

    public event Action<double,double,Dictionary<string,object>> OnDragMove;
    public event Action<double,double,Dictionary<string,object>> OnDragEnd;
    public void TriggerDragStart(double x, double y, Dictionary<string, object> properties)
    {
        OnDragStart?.Invoke(x,y,properties);
    }

    public void TriggerDragMove(double x, double y, Dictionary<string, object> properties)
    {
        OnDragMove?.Invoke(x, y, properties);
    }
    public void TriggerDragEnd(double x, double y, Dictionary<string, object> properties)
    {
        OnDragEnd?.Invoke(x, y, properties);
    }

}
