namespace Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;
