/*
 * Captures frames on a background thread from a local camera index or from a path or RTSP URL,
 * raising OnFrameView for every frame read. Each frame is compared in grayscale with the previous
 * one. When the L2 norm of their absolute difference exceeds a threshold and no earlier processing
 * task is running, a clone goes to ProccessFrame on a task, which reports through OnProccessFrame.
 * The frame buffers, capture and flags are instance fields used by the running loop, and
 * StopCapture clears isRunning, which the loop polls. ObjectsDetect separately runs a Caffe
 * network loaded from the two file paths and builds annotated FrameObjects.
 */
using OpenCvSharp;
using OpenCvSharp.Dnn;
using OpenCvSharp.Extensions;
using OpenCVObjectsDetect.Entities;
using OpenCVObjectsDetect.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Linq.Expressions;

using RtspClientSharp;
using System.Threading;
using System.Threading.Tasks;

namespace OpenCVObjectsDetect
{
    public class ObjectsDetectEngine
    {
        /// <summary>
        /// Both paths are read by ReadNetFromCaffe on every ObjectsDetect call, not once at
        /// construction.
        /// </summary>
        private string prototxtFile { get; set; }
        private string caffeModelFile { get; set; }
        /// <summary>
        /// These events are raised on the capture thread or on task threads. Handlers that touch UI
        /// must marshal back themselves.
        /// </summary>
        public event EventHandler<OpenCVObjectsDetectEventArgs> OnProccessFrame;
        public event EventHandler<FrameViewEventArgs> OnFrameView;
        public event EventHandler<EventArgs> OnCameraIPConnected;
        public event EventHandler<EventArgs> OnCameraIPDesconnected;
        public event EventHandler<CameraIPEventArgs> OnCameraIPError;

        private Thread captureThread;
        /// <summary>
        /// These are working buffers reused across loop iterations, and each capture callback
        /// allocates fresh ones before its first read.
        /// </summary>
        private Mat frame;
        private Mat last_frame;
        private Mat last_frame_t;
        private Mat frame_diff;
        private Mat frame_t;
        private Mat frame_t_out;
        private VideoCapture capture;
        private bool isRunning = false;
        /// <summary>
        /// This flag makes the connected and disconnected events fire once per transition rather
        /// than on every frame.
        /// </summary>
        private bool cameraIPConected = false;

        /// <summary>
        /// The threshold is compared with the square root of the summed squared grayscale
        /// differences. For example, 2,500 pixels each differing by 100 give √(2,500×10,000) =
        /// 5,000, which equals the limit and does not count as motion.
        /// </summary>
        private const double ConstMovimentDetectNormMax = 5000;

        public ObjectsDetectEngine(string prototxtFile, string caffeModelFile)
        {
            this.prototxtFile = prototxtFile;
            this.caffeModelFile = caffeModelFile;
        }

        /// <summary>
        /// Leaves both model paths empty; the capture methods never read them.
        /// </summary>
        public ObjectsDetectEngine()
        {
            this.prototxtFile = string.Empty;
            this.caffeModelFile = string.Empty;
        }

        /// <summary>
        /// The path is passed as the thread's start object. It is probed with TestConnectedRtsp
        /// before opening, so connection failures surface through OnCameraIPError.
        /// </summary>
        public void StartCaptureOnVideoFile(string videoPath)
        {
            isRunning = true;
            captureThread = new Thread(VideoFileCallback);
            captureThread.Start(videoPath);
        }

        /// <summary>
        /// The camera index is boxed as the thread argument and unboxed with an int cast in the
        /// callback.
        /// </summary>
        public void StartCaptureOnCamera(int indexCam)
        {
            isRunning = true;
            captureThread = new Thread(CaptureCameraCallback);
            captureThread.Start(indexCam);
        }

        /// <summary>
        /// This only signals the thread and does not join it, so the loop finishes its current
        /// iteration after this returns. Clearing cameraIPConected here means the video loop will
        /// not raise OnCameraIPDesconnected afterwards.
        /// </summary>
        public void StopCapture()
        {
            isRunning = false;
            cameraIPConected = false;
            captureThread = null;
        }

        /// <summary>
        /// The camera loop has no exception handling. It ends when isRunning clears, Read returns
        /// false, or an empty frame arrives.
        /// </summary>
        private void CaptureCameraCallback(object indexCam)
        {
            frame = new Mat();
            last_frame = new Mat();
            last_frame_t = new Mat();
            frame_diff = new Mat();
            frame_t = new Mat();
            frame_t_out = new Mat();

            capture = new VideoCapture();
            capture.Open((int)indexCam);
            Task task = null;
            // Primes the reference frame for the first difference, and an empty first read returns
            // before the loop starts.
            capture.Read(last_frame);
            if (last_frame.Empty())
                return;

            while (isRunning)
            {
                if (capture.Read(frame))
                {
                    if (frame.Empty())
                        break;

                    // The previous and current frames are converted to grayscale so the difference
                    // measures brightness change across one channel.
                    Cv2.CvtColor(last_frame, last_frame_t, ColorConversionCodes.BGR2GRAY);
                    frame_t = frame.Clone();
                    Cv2.CvtColor(frame_t, frame_t_out, ColorConversionCodes.BGR2GRAY);
                    Cv2.Absdiff(last_frame_t, frame_t_out, frame_diff);
                    if (Cv2.Norm(frame_diff, NormTypes.L2) > ConstMovimentDetectNormMax)
                    {
                        // Only one processing task runs at a time. A motion frame that arrives
                        // while it runs is dropped, not queued.
                        if (task == null || task.Status == TaskStatus.RanToCompletion)
                        {
                            var frameCopy = frame.Clone();
                            task = Task.Factory.StartNew(() =>
                            {
                                // The closure captures a copy taken before the task starts, so
                                // later reads into the field do not change it.
                                ProccessFrame(frameCopy);
                            });
                        }
                    }

                    // A new Bitmap is created per frame and handed to handlers, which decide its
                    // lifetime.
                    var frameImage = frame.ToBitmap();
                    OnFrameView?.Invoke(this, new FrameViewEventArgs(frameImage));

                    // Copied so the next Read into frame does not overwrite the reference frame.
                    frame.CopyTo(last_frame);
                }
                else
                    break;
            }

            capture.Release();
        }

        /// <summary>
        /// The whole body runs inside try, and any exception sets the flag false and raises
        /// OnCameraIPError instead of OnCameraIPDesconnected.
        /// </summary>
        private void VideoFileCallback(object videoPath)
        {
            try
            {
                frame = new Mat();
                last_frame = new Mat();
                last_frame_t = new Mat();
                frame_diff = new Mat();
                frame_t = new Mat();
                frame_t_out = new Mat();

                capture = new VideoCapture();
                // Blocks until the RTSP handshake completes; a failed connect throws into the
                // catch below before Open runs.
                TestConnectedRtsp((string)videoPath);
                capture.Open((string)videoPath);
                // For example, 30 fps gives round(0.8) = 1 ms and 12 fps gives 2 ms. An unknown
                // rate of 0 falls back to 1 ms.
                int sleepTime = capture.Fps > 0 ? (int)Math.Round(24d / capture.Fps) : 1;

                Task task = null;
                // Unlike the camera loop, this first read is not checked for an empty image.
                capture.Read(last_frame);

                if (!cameraIPConected)
                {
                    cameraIPConected = true;
                    OnCameraIPConnected?.Invoke(this, null);
                }

                while (isRunning)
                {   
                    // A false Read does not end this loop; it waits and retries until isRunning
                    // clears.
                    if (capture.Read(frame))
                    {
                        // An empty frame is treated as the end of the stream, so the capture is
                        // released and the loop exits.
                        if (frame.Empty())
                        {
                            capture.Release();

                            if (cameraIPConected)
                            {
                                cameraIPConected = false;
                                OnCameraIPDesconnected?.Invoke(this, null);
                            }

                            break;
                        }

                        Cv2.CvtColor(last_frame, last_frame_t, ColorConversionCodes.BGR2GRAY);
                        frame_t = frame.Clone();
                        Cv2.CvtColor(frame_t, frame_t_out, ColorConversionCodes.BGR2GRAY);
                        Cv2.Absdiff(last_frame_t, frame_t_out, frame_diff);
                        if (Cv2.Norm(frame_diff, NormTypes.L2) > ConstMovimentDetectNormMax)
                        {
                            if (task == null || task.Status == TaskStatus.RanToCompletion)
                            {
                                var frameCopy = frame.Clone();
                                task = Task.Factory.StartNew(() =>
                                {
                                    ProccessFrame(frameCopy);
                                });
                            }
                        }

                        var frameImage = frame.ToBitmap();
                        OnFrameView?.Invoke(this, new FrameViewEventArgs(frameImage));

                        frame.CopyTo(last_frame);
                    }

                    // Cv2.WaitKey paces the loop with a delay in milliseconds between reads.
                    Cv2.WaitKey(sleepTime);
                }
            }
            catch(Exception ex)
            {
                cameraIPConected = false;

                OnCameraIPError?.Invoke(this, new CameraIPEventArgs()
                {
                    Error = ex
                });
            }
        }

        /// <summary>
        /// Converts the Bitmap to a Mat and delegates to the private overload.
        /// </summary>
        public ObjectsDetectResult ObjectsDetect(Bitmap image)
        {
            var imageObjectsDetected = new ObjectsDetectResult();

            Mat frame = OpenCvSharp.Extensions.BitmapConverter.ToMat(image);
            return ObjectsDetect(frame);
        }

        /// <summary>
        /// Loads the network, runs one forward pass and keeps rows above 10% confidence. Each kept
        /// row becomes a FrameObject with its own annotated clone.
        /// </summary>
        private ObjectsDetectResult ObjectsDetect(Mat frame)
        {
            // Gives 21 random colors indexed by class id, so box colors change between calls.
            var colors = Enumerable.Repeat(false, 21)
                .Select(x => Scalar.RandomColor())
                .ToArray();

            // Scale 1 with no mean subtraction, resized to 512x512; swapRB is true and crop is false.
            var inputBlob = CvDnn.BlobFromImage(frame, 1f, new OpenCvSharp.Size(512, 512), new Scalar(), true, false);
            Net net = CvDnn.ReadNetFromCaffe(this.prototxtFile, this.caffeModelFile);

            ObjectsDetectResult result = new ObjectsDetectResult();

            // The "data" input and "detection_out" output names must match layer names in the
            // prototxt.
            net.SetInput(inputBlob, "data");

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            Mat prob = net.Forward("detection_out");
            // The timing covers only Forward, not network loading or blob creation.
            result.ProcessingTimeMilliseconds = stopWatch.ElapsedMilliseconds;
            stopWatch.Stop();

            // This wraps dimensions 2 and 3 of the output blob as a float matrix with one
            // detection per row. Column 1 is the class, column 2 the confidence and columns 3–6
            // are normalized corners.
            Mat detection = Mat.FromPixelData(prob.Size(2), prob.Size(3), MatType.CV_32F, prob.Ptr(0));

            List<FrameObject> frameObjectList = new List<FrameObject>();
            
            for (var i = 0; i < detection.Rows; i++)
            {
                var confidence = detection.At<float>(i, 2);

                if (confidence > 0.10)
                {
                    var objectClass = (int)(detection.At<float>(i, 1));
                    
                    // Normalized corners are scaled to pixels; for example, 0.25 on a 640-wide
                    // frame gives left = 160.
                    int left = (int)(frame.Cols * detection.At<float>(i, 3));
                    int top = (int)(frame.Rows * detection.At<float>(i, 4));
                    int right = (int)(frame.Cols * detection.At<float>(i, 5));
                    int bottom = (int)(frame.Rows * detection.At<float>(i, 6));

                    var itemName = ObjectTypesHelpers.GetObjectItemTypesValue((EnumTypes.ObjectTypes)objectClass);
                    // For example, class Car at 0.875 gives "car 87.50%".
                    var labelName = string.Format("{0} {1:0.00}%", itemName, confidence * 100);

                    var frameObject = new FrameObject();
                    frameObject.Confidence = confidence;
                    frameObject.Label = (EnumTypes.ObjectTypes)objectClass;
                    // Every FrameObject shares the input Mat as Frame. Each one gets its own clone
                    // for drawing, so an annotated image shows only its own box.
                    frameObject.Frame = frame;
                    frameObject.FrameWithObjectsDetected = frame.Clone();

                    Cv2.Rectangle(frameObject.FrameWithObjectsDetected, new Rect(left, top, right - left, bottom - top), colors[objectClass], 2);
                    int baseLine;
                    var labelSize = Cv2.GetTextSize(labelName, HersheyFonts.HersheyTriplex, 0.5, 1, out baseLine);
                    // The point is the text's bottom-left corner, so the label sits just above the
                    // box's top edge.
                    Cv2.PutText(frameObject.FrameWithObjectsDetected, labelName, new OpenCvSharp.Point(left, top), HersheyFonts.HersheyTriplex, 0.5, Scalar.Black);

                    frameObjectList.Add(frameObject);
                }

            }

            // For an image with no rows and no columns, the result returns with FrameObjectList
            // and Json left unset.
            if (frame.Cols == 0 && frame.Rows == 0)
                return result;

            result.FrameObjectList = frameObjectList;

            // Serialized after the list is assigned so the JSON includes the detections. Json
            // itself is excluded by its attribute.
            result.Json = JsonConvert.SerializeObject(result);

            return result;
        }

        /// <summary>
        /// Runs on a pool task, and the one-second sleep keeps the capture loops skipping motion
        /// frames during that time. It raises OnProccessFrame with one Car entry whose Frame and
        /// annotated image are both the clone passed in.
        /// </summary>
        private void ProccessFrame(Mat frame)
        {
            Thread.Sleep(1000);

            var objectsDetectResult = new ObjectsDetectResult();
            objectsDetectResult.ProcessingTimeMilliseconds = 1000;
            objectsDetectResult.FrameObjectList = new List<FrameObject>();
            objectsDetectResult.FrameObjectList.Add(new FrameObject() 
            {
                Confidence = 80,
                Frame = frame,
                FrameWithObjectsDetected = frame,
                Label = EnumTypes.ObjectTypes.Car
            });

            OnProccessFrame?.Invoke(this, new OpenCVObjectsDetectEventArgs(objectsDetectResult));
        }

        /// <summary>
        /// Builds RTSP connection parameters from the string, so a string that isn't an absolute
        /// URI makes the Uri constructor throw. Wait rethrows a failed connect as an
        /// AggregateException. The token is never cancelled, so the wait lasts as long as the
        /// connect attempt, and the client is disposed once connected.
        /// </summary>
        private void TestConnectedRtsp(string url)
        {
            ConnectionParameters connectionParameters = new ConnectionParameters(new Uri(url));

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            using (RtspClient rtspClient = new RtspClient(connectionParameters))
            {
                Task connectTask = rtspClient.ConnectAsync(cancellationTokenSource.Token);
                connectTask.Wait();

            }
        }
    }
}
