/*
 * Abstract base whose subclasses report a block size as a byte through BlockSize; the protected
 * constructor means only derived classes create instances.
 */
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Media;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Ionic;
using Ionic.Zip;
using Microsoft;

internal abstract class PaddingScheme
{
    public abstract byte BlockSize();

    protected PaddingScheme()
    {
    }
}
