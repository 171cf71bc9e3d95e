/*
 * Callback shape for JNI env, class, sbyte, three ints, object reference.
 */
using System;

internal delegate IntPtr _JniMarshal_PPBIIIL_L (IntPtr jnienv, IntPtr klass, sbyte p0, int p1, int p2, int p3, IntPtr p4);
