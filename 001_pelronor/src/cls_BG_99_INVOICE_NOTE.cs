namespace pelronor
{
}
