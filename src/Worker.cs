/*
 * Base for background jobs. A subclass receives its BackgroundWorker through the constructor and
 * implements DoWork to return a WorkerResult; the parameterless constructor leaves the worker
 * null.
 */
using System.ComponentModel;

namespace PictureItPostageDesigner
{
    public abstract class Worker
    {
        public BackgroundWorker BackgroundWorker;
        public WorkerResult     WorkerResult;

        public Worker() : this (null)
        {
            
        }

        public Worker(BackgroundWorker backgroundWorker)
		{
            this.BackgroundWorker = backgroundWorker;
        }

        public abstract WorkerResult DoWork();
    }
}
