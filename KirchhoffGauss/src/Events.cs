/*
 * Delegate types for events that pass their source with an info string, one index i, or two
 * indices i and j.
 */
using System;
using System.Windows.Forms;

namespace KirchhoffGauss  
{
    public delegate void InformationEvent(Object source, string info);
    public delegate void SolutionChangedEvent(Object source, int i);
    public delegate void ValueChangedEvent(Object source, int i, int j);
}
