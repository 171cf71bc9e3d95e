/*
 * Wraps an existing workflow response in a version that exposes its payload as a typed `Data`
 * value of type T. The first constructor copies `Data` only when the source is already typed with
 * the same T. The second copies it only when the source's untyped `DataObject` is a T. In every
 * other case `Data` keeps default(T). `InnerData` and `DataObject` return the same value boxed as
 * object.
 */
using TorreRix.Engine.Core.Interfaces;
using System;

namespace TorreRix.Engine
{
    public partial class WorkflowResponse<T> : WorkflowResponse, IWorkflowResponse<T> 
    {
        public WorkflowResponse(IWorkflowResponse workflowResponse) : base(workflowResponse)
        {
            if (workflowResponse == null)
            {
                throw new ArgumentNullException("workflowResponse");
            }

            // `as` gives null when the source is typed with a different T, so `Data` stays
            // default(T).
            var typedResponse = workflowResponse as IWorkflowResponse<T>;

            if (typedResponse != null)
            {
                this.Data = typedResponse.Data;
            }
        }

        public WorkflowResponse(IWorkflowResponseData workflowResponse) : base((IWorkflowResponse)workflowResponse)
        {
            if (workflowResponse == null)
            {
                throw new ArgumentNullException("workflowResponse");
            }
            // A null `DataObject` fails the `is T` test, so `Data` stays default(T).
            if (workflowResponse.DataObject is T)
            {
                this.Data = (T)(object)workflowResponse.DataObject;
            }
        }

        /// <summary>
        /// Builds an object-typed copy, so a value T such as int comes back boxed.
        /// </summary>
        internal WorkflowResponse<object> ToObjectResponse()
        {
            var newObject = new WorkflowResponse<object>((IWorkflowResponseData)this);
            newObject.Data = this.DataObject;
            return newObject;
        }

        /// <summary>
        /// Lets callers of the non-generic base read the typed payload as object.
        /// </summary>
        public override object InnerData
        {
            get
            {
                return Data;
            }
        }

        public object DataObject
        {
            get
            {
                return Data;
            }
        }

        private T dataValue;
        public T Data
        {
            get
            {
                return dataValue;
            }
            set
            {
                dataValue = value;
            }
        }
    }
}
