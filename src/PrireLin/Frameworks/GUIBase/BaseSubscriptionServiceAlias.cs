// The GUI modules and controls name the subscription data that ParameterControlBase.ObserverValueChanged
// receives as "BaseSubscriptionService.SubscriptionData" beside a using of
// BrinoLin.Services.Application.DataAccess; this alias lets that name stand for the namespace.
global using BaseSubscriptionService = BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
